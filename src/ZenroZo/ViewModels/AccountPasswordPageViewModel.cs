/*
 * Finishes registration after the e-mail step. It receives the e-mail as a navigation parameter.
 * When its command runs, it checks connectivity, makes sure a device identifier exists in secure
 * storage, saves an account row with that e-mail and returns to the root page. An information
 * alert is shown as soon as the view model is built, and IsEnable keeps the command from running
 * again while its work is awaiting.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using ZenroZo.Data;
using ZenroZo.Model;
using ZenroZo.Resources;
using Prism.Services;
using System;
using Xamarin.Essentials;
using System.Windows.Input;

namespace ZenroZo.ViewModels
{
    public class AccountPasswordPageViewModel : ViewModelBase
    {
        
         #region PROPERTY

        private AccountTable _accountTable = new AccountTable();
         public ICommand CommandNavigationEULA { get; private set; }
         private INavigationService _navigationservice { get; }
         private IPageDialogService _pageDialogService;
         private string Email;
         private bool _isEnable = true;


        #endregion
        public AccountPasswordPageViewModel(INavigationService navigationservice, IPageDialogService dialogService) : base(navigationservice)
        {


            // Uses the base class's NavigationService property rather than the constructor
            // parameter.
            _navigationservice = NavigationService;
            _pageDialogService = dialogService;

            CommandNavigationEULA = new DelegateCommand(() =>
            {
                NavigationMainPage("MainPage");
            });

            _pageDialogService.DisplayAlertAsync("Information", "We sent an activation code to your e - mail. Please check also junk mail or spam folder.", "Ok");

        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The e-mail comes from the registration page under this key; without it Email stays
            // null and the saved account carries a null address.
            if (parameters.ContainsKey("Email"))
            {
                Email = (string)parameters["Email"]; 
             
            }
        }
         /// <summary>
         /// The steps run in a fixed order: reentry guard, connectivity check (which re-enables and
         /// stops when offline), token creation, account insert, then navigation. IsEnable is
         /// restored only after the navigation completes.
         /// </summary>
         private async void NavigationMainPage(string Page)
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

            string oauthToken = null;
            try
            {
                oauthToken = await SecureStorage.GetAsync("token");


            }
            catch (Exception)
            {

            }

            // A null token means no identifier has been stored yet, so a new GUID string is
            // generated and saved. A failed read also leaves null and leads to a new write, and a
            // failed write is ignored.
            if (oauthToken == null)
            {
                try
                {
                    Guid id = Guid.NewGuid();
                    string uuid = id.ToString();
                    await SecureStorage.SetAsync("token", uuid);

                   
                }
                catch (Exception)
                {


                }
            }

            Account account = new Account() { ac_email = Email };
            _accountTable.InsertAccount(account);
          
            await _navigationservice.GoBackToRootAsync();
            IsEnable = true;
        }
        public bool IsEnable { get { return _isEnable; } set { SetProperty(ref _isEnable, value); } }
    }
}
