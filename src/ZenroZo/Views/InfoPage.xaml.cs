/*
 * Code-behind for a Xamarin.Forms content page whose constructor loads its XAML layout.
 */
using Xamarin.Forms;  
namespace ZenroZo.Views  
{  
    public partial class InfoPage : ContentPage  
    {  
        public InfoPage()  
        {
            // This must run before any code touches elements declared in the XAML.
            InitializeComponent();
        }  

    }  
}  
