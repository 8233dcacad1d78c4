/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in XAML.
 */
namespace ZenroZo.Views {
	
	
	public partial class SelectYearPage : global::Xamarin.Forms.ContentPage {
		
		public SelectYearPage() {
			// Builds the XAML-declared elements; they stay unset until this runs.
			this.InitializeComponent();
		}
	}
}
