/*
 * Common base for the page view models. It provides change notification through Prism's
 * BindableBase, keeps the navigation service for subclasses and exposes a bindable Title. It also
 * supplies empty virtual Prism lifecycle hooks that derived view models override as needed.
 */
using Prism.Mvvm;
using Prism.Navigation;

namespace ZenroZo.ViewModels
{
    public class ViewModelBase : BindableBase, IInitialize, INavigationAware, IDestructible
    {
        protected INavigationService NavigationService { get; private set; }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        public virtual void Initialize(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Empty here, so derived classes may call base.OnNavigatedTo or skip it without any
        /// difference in behaviour.
        /// </summary>
        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual void Destroy()
        {
        }
    }
}
