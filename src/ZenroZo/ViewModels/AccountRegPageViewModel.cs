/*
 * Collects an e-mail address on the registration page. When the command runs and the device
 * reports a connection, it navigates to the password page and passes the address under the key
 * "Email". IsEnable blocks repeated taps until the navigation returns.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using ZenroZo.Resources;
using System.Windows.Input;

namespace ZenroZo.ViewModels
{
    public class AccountRegPageViewModel : ViewModelBase
    {

        public ICommand CommandNavigationAccountReg { get; private set; }
        private INavigationService _navigationservice { get; }
        private IPageDialogService _pageDialogService { get; }
        private string _entryEmail = "";
        private bool _isEnable = true;
        


        public AccountRegPageViewModel(INavigationService navigationservice, IPageDialogService pageDialogService) : base(navigationservice)
        {
            _navigationservice = navigationservice;
            _pageDialogService = pageDialogService;


           


            CommandNavigationAccountReg = new DelegateCommand(() =>
            {
                NavigationAccountReg("AccountPasswordPage");
            });



        }
       
        /// <summary>
        /// Clears IsEnable before any await, so a second run during the alert or the navigation
        /// returns at once; every exit path sets it back to true.
        /// </summary>
        private async void NavigationAccountReg(string Page)
        {
            if (IsEnable == false) return;
            IsEnable = false;

            bool internet = ((App)App.Current).CheckConnection();
            if (internet == false)
            {
                await _pageDialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                IsEnable = true;
                return;
            }

            NavigationParameters parameters = new NavigationParameters();
            // The key must match the one the password page reads in OnNavigatedTo.
            parameters.Add("Email", EntryEmail);
           


            await _navigationservice.NavigateAsync(Page, parameters);
            IsEnable = true;
        }
        public string EntryEmail { get { return _entryEmail; } set { SetProperty(ref _entryEmail, value); } }
        public bool IsEnable { get { return _isEnable; } set { SetProperty(ref _isEnable, value); } }
    }
}
