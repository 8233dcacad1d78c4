/*
 * Wraps a compiled XAML resource dictionary and offers one static shared instance, built once.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.Frame
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesButton : ResourceDictionary
    {
        public static SmallDevicesButton SharedInstance { get; } = new SmallDevicesButton();

        public SmallDevicesButton()
        {
            // Fills this dictionary with the resources declared in its XAML.
            InitializeComponent();
        }
    }
}
