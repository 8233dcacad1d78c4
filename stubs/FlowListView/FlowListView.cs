// Stand-in for DLToolkit.Forms.Controls.FlowListView (not served here): a list of items in columns,
// each built from FlowColumnTemplate; a tap sets FlowLastTappedItem.
using System.Collections;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static void Init() { }

        public IEnumerable FlowItemsSource { get => Get<IEnumerable>(); set => Set(value); }
        public DataTemplate FlowColumnTemplate { get => Get<DataTemplate>(); set => Set(value); }
        public object FlowLastTappedItem { get => Get<object>(); set => Set(value); }
        public int FlowColumnCount { get => Get(1); set => Set(value); }

        protected override IEnumerable Items => FlowItemsSource;
        protected override DataTemplate Template => FlowColumnTemplate;

        public override void Tap(object item) => FlowLastTappedItem = item;
    }
}
