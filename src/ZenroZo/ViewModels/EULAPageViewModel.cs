/*
 * Drives the license agreement step. One command opens the agreement PDF page and sets OpenedEula.
 * The other stores a device identifier if none exists, saves an account with the e-mail received
 * through navigation and returns to the root page. Both commands check and clear the shared
 * IsEnable flag, so while one is awaiting, a run of either returns at once.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using ZenroZo.Data;
using ZenroZo.Model;
using ZenroZo.Resources;
using System;
using System.Windows.Input;
using Xamarin.Essentials;

namespace ZenroZo.ViewModels
{
    public class EULAPageViewModel : ViewModelBase
    {
        #region PROPERTY
        private INavigationService _navigationservice { get; }
        private AccountTable _accountTable = new AccountTable();
        public ICommand CommandNavigationAccountPsw { get; private set; }
        public ICommand CommandOpenEula { get; private set; }

        /// <summary>
        /// Set from the navigation parameter; it defaults to empty, so an account saved without
        /// that parameter gets an empty address rather than null.
        /// </summary>
        private string Email = "";
        private string _entryEmail = "";

        private IPageDialogService _pageDialogService;
        private bool _isEnable = true;
        /// <summary>
        /// Becomes true once navigation to the PDF page completes and is never reset here.
        /// </summary>
        private bool _openedEula;


        #endregion
        public EULAPageViewModel(INavigationService navigationservice, IPageDialogService dialogService) : base(navigationservice)
        {


            _navigationservice = navigationservice;
            _pageDialogService = dialogService;

            CommandNavigationAccountPsw = new DelegateCommand(() =>
            {
                NavigationAccountReg("MainPage");
            });

            CommandOpenEula = new DelegateCommand(() =>
            {
                OpenEula("EULAPdfPage");
            });

        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.ContainsKey("Email"))
            {
                Email = (string)parameters["Email"];

            }
        }
        /// <summary>
        /// OpenedEula is set after NavigateAsync has been awaited, that is once the PDF page has
        /// been navigated to, not when the user comes back from it.
        /// </summary>
        private async void OpenEula(string Page)
        {
            if (IsEnable == false) return;
            IsEnable = false;

            await _navigationservice.NavigateAsync(Page);
            OpenedEula = true;

            IsEnable = true;
        }
        /// <summary>
        /// Runs the same sequence as the password page's completion: guard, token read, a new GUID
        /// saved when the read gives null, account insert, go back to root, re-enable. No
        /// connectivity check is made on this path.
        /// </summary>
        private async void NavigationAccountReg(string Page)
        {
            if (IsEnable == false) return;
            IsEnable = false;


            string oauthToken = null;
            try
            {
                oauthToken = await SecureStorage.GetAsync("token");


            }
            catch (Exception)
            {

            }

            // A null result, from a missing key or from a read that threw, leads to writing a new
            // GUID; a failed write is ignored.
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
        public string EntryEmail { get { return _entryEmail; } set { SetProperty(ref _entryEmail, value); } }
        public bool IsEnable { get { return _isEnable; } set { SetProperty(ref _isEnable, value); } }
        public bool OpenedEula { get { return _openedEula; } set { SetProperty(ref _openedEula, value); } }


    }
}
