/*
 * Exposes a PDF file name, assigned once in the constructor, as a bindable property that notifies
 * bound views when it changes.
 */
using Prism.Mvvm;

namespace ZenroZo.PDF.ViewModels
{
    public class QuickGuidePdfPageViewModel : BindableBase
    {
        private string _file;

        public QuickGuidePdfPageViewModel()
        {
            File = "EZ_ADAS_Guide.pdf"; 
        }

        public string File
        {
            get { return _file; }
            set { SetProperty(ref _file, value); }
        }
    }
}
