/*
 * Xamarin.Forms page whose constructor only builds the user interface declared in its XAML.
 */
using Prism.Common;
using Prism.Mvvm;
using ZenroZo.ViewModels;
using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
