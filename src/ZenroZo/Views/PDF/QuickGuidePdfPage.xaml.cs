/*
 * Code-behind for the quick guide PDF page, where InitializeComponent builds its layout from the
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Views.PDF
{
    public partial class QuickGuidePdfPage : ContentPage
    {
        public QuickGuidePdfPage()
        {
            InitializeComponent();
        }
    }
}
