/*
 * Xamarin.Forms page whose XAML layout is compiled at build time and loaded when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectTirePage : ContentPage
    {
        public SelectTirePage()
        {
            // Builds the controls declared in XAML before any other constructor code can use them.
            InitializeComponent();
        }
    }
}
