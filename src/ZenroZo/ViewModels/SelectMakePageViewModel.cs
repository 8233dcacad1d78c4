/*
 * Drives the first step of the vehicle picker. On first arrival it loads every make from the API
 * and keeps it as the master list behind MakeList. SearchText filters MakeList by name. Choosing a
 * row through MakeSelect runs SelectedMake, which saves the make's slug and name on App for the
 * later steps and opens the year page. IsEnable keeps a second selection from starting while one
 * is being handled.
 */
using Prism.Navigation;
using Prism.Services;
using ZenroZo.Model;
using ZenroZo.Service;
using ZenroZo.Views;
using Refit;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using XF.Material.Forms.UI.Dialogs;
using Xamarin.Forms;
using ZenroZo.Resources;

namespace ZenroZo.ViewModels
{
    public class SelectMakePageViewModel : ViewModelBase
    {
        INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// _ItemsUnfiltered is the full make list, null until the first successful fetch;
        /// _ItemsFiltered is the most recent search result.
        /// </summary>
        private List<WheelSizeMake> _ItemsFiltered ;
        private List<WheelSizeMake> _ItemsUnfiltered ;

        public ICommand SearchCommand { get; private set; }

        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }

        bool _isEnable = true;
        private WheelSizeMake _makeSelect;
        private string _searchText;
        private List<WheelSizeMake> _makeList;

        public SelectMakePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            
            Title = AppResources.lbSelectAVehicle;

            CommandHomeButton = new Command(async () => await HomeButton());
            CommandInfoButton = new Command(async () => await InfoButton());
            CommandAccountButton = new Command(async () => await AccountButton());

            SearchCommand = new Command(PerformSearch);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Loads once, so coming back from the year page keeps the list and filter. A failed
            // call leaves the field null, so the next arrival fetches again.
            if (_ItemsUnfiltered == null)
            {
                try
                {
                    using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, (Prism.PrismApplicationBase.Current as App).LoadingConfiguration()))
                    {
                        // Needs only the API key; the make list does not depend on earlier
                        // choices.
                        MakeList = await RestService.For<IRestApi>(EndPoints.BaseUrl).GetAllMakes(EndPoints.Key);
                        _ItemsUnfiltered = MakeList;
                        // Clears the selection without navigating, since the setter skips null.
                        MakeSelect = null;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception thrown inside the block, including one from showing the
                    // loading dialog, lands here with the connection alert.
                    await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                }
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // Leaving the page clears the selection, so the same make can be chosen again on
            // return.
            MakeSelect = null;
        }
        async void SelectedMake()
        {
            // A selection arriving while a previous one is still navigating is ignored.
            if (!IsEnable)
                return;

            IsEnable = false;

            // With no connection the choice is reverted and the guard reopened, so the user can
            // retry.
            if (!(Prism.PrismApplicationBase.Current as App).CheckConnection())
            {
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                MakeSelect = null;
                IsEnable = true;
                return;
            }
            
            // MakeSlug is read by the model and engine pages' API calls, so it must be set before
            // navigating.
            App.MakeSlug = MakeSelect.slug;
            App.Make = MakeSelect.name;

            await _navigationService.NavigateAsync("SelectYearPage");

            IsEnable = true;
        }
        public void PerformSearch()
        {
            // Blank or whitespace search text, or no list yet, shows the whole list. Otherwise a
            // make is kept when its name contains the text ignoring case, e.g. "merc" keeps
            // "Mercedes-Benz".
            if (string.IsNullOrWhiteSpace(_searchText) || _ItemsUnfiltered == null)
            {
                 MakeList = _ItemsUnfiltered;
            }
            else
            {
                _ItemsFiltered = new List<WheelSizeMake>(_ItemsUnfiltered.Where(i => i.name.ToLower().Contains(_searchText.ToLower())));
                MakeList = _ItemsFiltered;
            }
        }
        async Task HomeButton()
        {
            // Asks through the main page's alert; only "Yes" returns true and goes back to the
            // root page.
            if (await Application.Current.MainPage.DisplayAlert("Information", "Return to home screen ?", "Yes", "No"))
                await _navigationService.GoBackToRootAsync();
        }
        async Task InfoButton()
        {
           await _navigationService.NavigateAsync("AboutPage");
        }
        async Task AccountButton()
        {
            await _navigationService.NavigateAsync("FavoritePage");
        }
        
        public bool IsEnable
        {
            get => _isEnable;
            set => SetProperty(ref _isEnable, value);
        }
        
        public WheelSizeMake MakeSelect
        {
            get => _makeSelect;
            set
            {
                SetProperty(ref _makeSelect, value);

                // Only a non-null value starts SelectedMake, which is async void, so the setter
                // does not wait for navigation.
                if (value != null)
                    SelectedMake();
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                SetProperty(ref _searchText, value);
                // Filtering runs on every change to the text, so the bound list follows typing
                // directly.
                PerformSearch();
            }
        }

        public List<WheelSizeMake> MakeList
        {
            get => _makeList;
            set => SetProperty(ref _makeList, value);
        }
    }
}
