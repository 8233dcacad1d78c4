/*
 * Content page whose constructor builds its controls from the paired XAML markup.
 */
using Xamarin.Forms;

namespace ZenroZo.Views
{
    public partial class ToolInfoDetailPage : ContentPage
    {
        public ToolInfoDetailPage()
        {
            // Creates the XAML-declared elements; fields named in the XAML stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
