/*
 * Loads this resource dictionary from its XAML through InitializeComponent; SharedInstance keeps
 * one copy, built once, for callers to share.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.Layout
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesLayout : ResourceDictionary
    {
        public static SmallDevicesLayout SharedInstance { get; } = new SmallDevicesLayout();

        public SmallDevicesLayout()
        {
            InitializeComponent();
        }
    }
}
