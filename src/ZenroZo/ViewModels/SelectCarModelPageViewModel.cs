/*
 * Drives the vehicle-model step of the vehicle picker. On first arrival it fetches the models for
 * the make and year stored on App, keeps that result as the master list, and exposes it through
 * ModelList for the page to bind. Typing in SearchText narrows ModelList. Setting ModelSelect to a
 * row runs SelectModel, which stores the model's slug and name on App and moves to the engine
 * page. IsEnable blocks a second selection from starting while one is still being handled.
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
    public class SelectCarModelPageViewModel : ViewModelBase
    {
        INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// _ItemsFiltered holds the last search result. _ItemsUnfiltered keeps the full fetched
        /// list and stays null until a fetch succeeds, which is what makes OnNavigatedTo try again
        /// on the next visit.
        /// </summary>
        private List<WheelSizeModel> _ItemsFiltered ;
        private List<WheelSizeModel> _ItemsUnfiltered ;

        private string _searchText;
        public ICommand SearchCommand { get; private set; }

        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }
        
        /// <summary>
        /// Starts true so the first selection is accepted; SelectModel turns it off while its work
        /// runs.
        /// </summary>
        bool _isEnable = true;
        private List<WheelSizeModel> _modelList;
        private WheelSizeModel _modelSelect;

        public SelectCarModelPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
        {
            Title = AppResources.lbSelectAVehicle;
            _navigationService = navigationService;
            _dialogService = dialogService;

            CommandHomeButton = new Command(async () => await HomeButton());
            CommandInfoButton = new Command(async () => await InfoButton());
            CommandAccountButton = new Command(async () => await AccountButton());

            SearchCommand = new Command(PerformSearch);
        }
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only fetches while no list is held, so coming back from the engine page keeps the
            // loaded list and current filter instead of calling the API again. If the fetch
            // throws, the field stays null and the next visit retries.
            if (_ItemsUnfiltered == null)
            {
                try
                {
                    // The loading dialog stays up while the using block runs and closes when it is
                    // disposed, whether the block ends normally or by an exception.
                    using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, (Prism.PrismApplicationBase.Current as App).LoadingConfiguration()))
                    {
                        // App.MakeSlug and App.YearSlug were set by the earlier make and year
                        // steps; the call returns the models for that pair.
                        ModelList = await RestService.For<IRestApi>(EndPoints.BaseUrl).GetAllModel(EndPoints.Key, App.MakeSlug, App.YearSlug.ToString());
                        _ItemsUnfiltered = ModelList;
                        // Clears any selection; the setter ignores null, so no navigation is
                        // started.
                        ModelSelect = null;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception raised in the block, not only a network one, ends here with
                    // the same alert.
                    await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                }
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // Leaves the page with no selected row, so on return the same model can be picked
            // again and reach the setter with a non-null value.
            ModelSelect = null;
        }
        async void SelectModel()
        {
            // Drops a selection that arrives while an earlier one is still navigating.
            if (!IsEnable)
                return;

            IsEnable = false;

            // With no connection the selection is undone and the guard reopened, so the user can
            // tap again once online.
            if (!(Prism.PrismApplicationBase.Current as App).CheckConnection())
            {
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                ModelSelect = null;
                IsEnable = true;
                return;
            }

            // The slug feeds the engine page's API call; the name is kept for display.
            App.ModelSlug = ModelSelect.slug;
            App.Model = ModelSelect.name;

            await _navigationService.NavigateAsync("SelectEnginePage");

            IsEnable = true;
        }
        async Task HomeButton()
        {
            if (await _dialogService.DisplayAlertAsync("Information", "Return to home screen ?", "Yes", "No"))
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
        public void PerformSearch()
        {
            // A blank or whitespace-only search, or no list yet, shows the full list, which may
            // itself be null. Otherwise matching is a case-insensitive substring test on name,
            // e.g. text "RAV" keeps a model named "Rav4".
            if (string.IsNullOrWhiteSpace(_searchText) || _ItemsUnfiltered == null)
            {
                 ModelList = _ItemsUnfiltered;
            }
            else
            {
                _ItemsFiltered = new List<WheelSizeModel>(_ItemsUnfiltered.Where(i => i.name.ToLower().Contains(_searchText.ToLower())));
                ModelList = _ItemsFiltered;
            }
        }
        public bool IsEnable
        {
            get => _isEnable;
            set => SetProperty(ref _isEnable, value);
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                SetProperty(ref _searchText, value);
                // Filters on every change of the text, so the list updates while typing without
                // the search command.
                PerformSearch();
            }
        }

        public List<WheelSizeModel> ModelList
        {
            get => _modelList;
            set => SetProperty(ref _modelList, value);
        }

        public WheelSizeModel ModelSelect
        {
            get => _modelSelect;
            set 
            {
                SetProperty(ref _modelSelect, value);

                // Selecting a row is what triggers SelectModel; SelectModel is async void, so the
                // setter returns before navigation finishes.
                if (value != null)
                    SelectModel();
            }
        }
    }
}
