/*
 * A XAML-compiled resource dictionary with one static shared instance, built when the type is
 * initialized.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.Image
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesImage : ResourceDictionary
    {
        public static SmallDevicesImage SharedInstance { get; } = new SmallDevicesImage();
		public SmallDevicesImage()
        {
			// Loads the entries declared in the paired XAML into this dictionary.
			InitializeComponent();
		}
    }
}
