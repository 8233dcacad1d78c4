/*
 * Loads this resource dictionary from its XAML through InitializeComponent; SharedInstance keeps
 * one copy, built once, for callers to share.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.ListView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesListView : ResourceDictionary
    {
        public static SmallDevicesListView SharedInstance { get; } = new SmallDevicesListView();

        public SmallDevicesListView()
        {
            InitializeComponent();
        }
    }
}
