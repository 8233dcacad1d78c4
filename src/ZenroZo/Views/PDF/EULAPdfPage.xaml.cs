/*
 * Code-behind for the EULA PDF page, where InitializeComponent loads the XAML that defines its
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views.PDF
{
    public partial class EULAPdfPage : ContentPage
    {
        public EULAPdfPage()
        {
            InitializeComponent();
        }
    }
}
