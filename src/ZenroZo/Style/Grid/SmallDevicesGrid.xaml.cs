/*
 * Loads a XAML-compiled resource dictionary and offers a shared instance created during static
 * initialization.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.Grid
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesGrid : ResourceDictionary
    {
        public static SmallDevicesGrid SharedInstance { get; } = new SmallDevicesGrid();

        public SmallDevicesGrid()
        {
            // Fills this dictionary with the resources declared in the paired XAML; skipping it
            // leaves the dictionary empty.
            InitializeComponent();
        }
    }
}
