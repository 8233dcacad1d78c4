/*
 * Backs the main menu, where each command navigates to one page and one command opens a web URL.
 * Every command observes FrameEnable, so all of them are disabled while any one is running. Page
 * navigation first checks connectivity, then looks for a device identifier in secure storage;
 * without one the user is sent to the EULA page instead of the chosen page. Choosing vehicle
 * selection clears the App-wide vehicle fields first.
 */
using Prism.Commands;
using Prism.Navigation;
using ZenroZo.Resources;
using Prism.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;


namespace ZenroZo.ViewModels
{
    public class MainPageViewModel : ViewModelBase
    {
        #region PROPERTY
        public ICommand CommandSelectVehicles { get; private set; }
        public ICommand CommandAbout { get; private set; }
        public ICommand CommandFavorite { get; private set; }
        public ICommand CommandAccount { get; private set; }
        public ICommand CommandQuickGuide { get; private set; }
        public DelegateCommand<string> CommandNavWebSite { get; private set; }
        private INavigationService _navigationService { get; }
        private IPageDialogService _pageDialogService { get; }

        private bool _frameEnable = true;
        #endregion
        private string _sourceImage;
        public MainPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            _navigationService = navigationService;
            _pageDialogService = pageDialogService;

            // ObservesCanExecute re-evaluates CanExecute whenever FrameEnable raises
            // PropertyChanged, so bound controls are disabled during a navigation.
            CommandAbout = new DelegateCommand(() =>
            {
                NavigationPage("AboutPage");
            }).ObservesCanExecute(() => FrameEnable);
            CommandFavorite = new DelegateCommand(() =>
            {
                NavigationPage("FavoritePage");
            }).ObservesCanExecute(() => FrameEnable);
            CommandSelectVehicles = new DelegateCommand(() =>
            {
                NavigationPage("SelectMakePage");
            }).ObservesCanExecute(() => FrameEnable);
            CommandAccount = new DelegateCommand(() =>
            {
                NavigationPage("AccountPage");
            }).ObservesCanExecute(() => FrameEnable);
            CommandQuickGuide = new DelegateCommand(() =>
            {
                NavigationPage("InfoPage");
            }).ObservesCanExecute(() => FrameEnable);
            CommandNavWebSite = new DelegateCommand<string>(NavigationWebPage).ObservesCanExecute(() => FrameEnable);
        }

        /// <summary>
        /// Manages only the frame flag; no connectivity check is made before the URL is launched.
        /// </summary>
        private async void NavigationWebPage(string url)
        {
            if (FrameEnable == false) return;
            FrameEnable = false;

            await Launcher.OpenAsync(new Uri(url));

            FrameEnable = true;
        }


        private async void NavigationPage(string view)
        {
            // The explicit check repeats CanExecute for callers that invoke Execute without
            // consulting it.
            if (FrameEnable == false) return;
            FrameEnable = false;


            bool internet = ((App)App.Current).CheckConnection();
            if (internet == false)
            {
                await _pageDialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                FrameEnable = true;
                return;
            }

            // CheckUUID returns true when no token is stored, so an unregistered device always
            // lands on EULAPage, whatever view was requested.
            if (await CheckUUID())
            {
                await _navigationService.NavigateAsync("EULAPage");
            }
            else
            {
                // Only the vehicle-selection entry resets the App fields, so a new search starts
                // with no make, year 0, and no model, engine or tire; the other pages keep the
                // current selection.
                if (view == "SelectMakePage")
                {
                    App.Make = null;
                    App.Year = 0;
                    App.Model = null;
                    App.Engine = null;
                    App.Tire = null;
                }


                await _navigationService.NavigateAsync(view);
            }


            FrameEnable = true;
        }

        /// <summary>
        /// Returns true only when the read gives null. A read that throws leaves the initial empty
        /// string, which counts as having a token.
        /// </summary>
        private async Task<bool> CheckUUID()
        {
            string oauthToken = "";
            try
            {
                oauthToken = await SecureStorage.GetAsync("token");


            }
            catch (Exception)
            {

            }
            if (oauthToken == null)
            {
                return true;
            }
            return false;
        }





        public string SourceImage { get { return _sourceImage; } set { SetProperty(ref _sourceImage, value); } }
        public bool FrameEnable { get { return _frameEnable; } set { SetProperty(ref _frameEnable, value); } }
    }
}
