/*
 * Content page whose controls are built from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views
{
    public partial class AccountRegPage : ContentPage
    {
        public AccountRegPage()
        {
            // Loads that markup; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
