/*
 * A bindable view model with no state or commands, used for the info page.
 */
using Prism.Mvvm;

namespace ZenroZo.ViewModels
{
    public class InfoPageViewModel : BindableBase
    {
        public InfoPageViewModel()
        {
        }
    }
}
