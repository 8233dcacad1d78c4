/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML; the code here only
 * loads that markup.
 */
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenroZo.Resources;
using Prism.Common;

namespace ZenroZo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectEnginePage : ContentPage
    {
        

        public SelectEnginePage()
        {
            // Builds the controls declared in the XAML, so named elements are null until this call
            // runs.
            InitializeComponent();
        }

        
    }
}
