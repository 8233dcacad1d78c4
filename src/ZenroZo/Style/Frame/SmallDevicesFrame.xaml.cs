/*
 * A resource dictionary whose XAML is compiled ahead of time, built once and shared through a
 * static instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenroZo.Style.Frame
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallDevicesFrame : ResourceDictionary
    {
        public SmallDevicesFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created once during type initialization, so every access returns the same dictionary.
        /// </summary>
        public static SmallDevicesFrame SharedInstance { get; } = new SmallDevicesFrame();
    }
}
