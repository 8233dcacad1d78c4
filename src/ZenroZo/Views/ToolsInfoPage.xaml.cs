/*
 * A Xamarin.Forms page that only loads its layout from XAML.
 */
using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class ToolsInfoPage : ContentPage
    {
        public ToolsInfoPage()
        {
            // Builds the XAML content; named elements are null before this call.
            InitializeComponent();
        }
    }
}
