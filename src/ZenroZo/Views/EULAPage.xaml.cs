/*
 * Xamarin.Forms content page that builds its layout from paired XAML markup.
 */
using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class EULAPage : ContentPage
    {
        public EULAPage()
        {
            InitializeComponent();
        }
    }
}
