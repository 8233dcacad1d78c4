/*
 * A Xamarin.Forms page whose constructor just builds the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class VehicleInfoPage : ContentPage
    {
        public VehicleInfoPage()
        {
            InitializeComponent();
        }
    }
}
