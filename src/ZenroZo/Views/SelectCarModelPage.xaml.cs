/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in its XAML.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views
{
    public partial class SelectCarModelPage : ContentPage
    {
        public SelectCarModelPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
