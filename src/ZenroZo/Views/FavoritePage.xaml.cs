/*
 * Code-behind for a Xamarin.Forms page with build-time compiled XAML and no logic of its own.
 */
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoritePage : Xamarin.Forms.ContentPage
    {
        public FavoritePage()
        {
            // Builds the controls declared in the page's XAML; named elements are unset before
            // this call.
            InitializeComponent();
        }
    }
}
