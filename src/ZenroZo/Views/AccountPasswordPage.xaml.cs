/*
 * Xamarin.Forms page whose constructor only builds the layout declared in its paired XAML markup.
 */
using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class AccountPasswordPage : ContentPage
    {
        public AccountPasswordPage()
        {
            InitializeComponent();
        }
    }
}
