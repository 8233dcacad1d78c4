/*
 * Exposes a fixed PDF file name as a bindable property, and SetProperty raises change notification
 * so a bound view picks it up.
 */
using Prism.Mvvm;

namespace ZenroZo.PDF.ViewModels
{
    public class EULAPdfPageViewModel : BindableBase
    {
        private string _file;

        public EULAPdfPageViewModel()
        {
            File = "EULA_ZENROZO_APP.pdf";
        }

        public string File
        {
            get { return _file; }
            set { SetProperty(ref _file, value); }
        }
    }
}
