/*
 * A resource dictionary compiled from its XAML, with a static instance that is created once and
 * then reused.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesLabel : ResourceDictionary
    {
        public static SmallDevicesLabel SharedInstance { get; } = new SmallDevicesLabel();

        public SmallDevicesLabel()
        {
            // Loads the resources defined in the XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
