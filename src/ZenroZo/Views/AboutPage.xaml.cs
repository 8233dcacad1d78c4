/*
 * Code-behind for a Xamarin.Forms page that only builds its XAML-declared content.
 */
using Prism.Navigation;

using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
