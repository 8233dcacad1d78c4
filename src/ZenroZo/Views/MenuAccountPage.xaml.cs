/*
 * Code-behind for a Xamarin.Forms page; the constructor only loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuAccountPage : ContentPage
    {
        public MenuAccountPage()
        {
            InitializeComponent();
        }
    }
}
