/*
 * Drives the engine step of the vehicle picker. On first arrival it loads the engines for the
 * make, model and year held on App, sorts them, and keeps that result as the master list behind
 * EngineList. SearchText filters EngineList by trim. Setting EngineSelect to a row runs
 * SelectedEngine, which stores the engine's slug and a display label on App and opens the vehicle
 * information page. IsEnable guards that step against a second tap while navigation is in
 * progress.
 */
using Prism.Navigation;
using Prism.Services;
using ZenroZo.Model;
using ZenroZo.Resources;
using ZenroZo.Service;
using ZenroZo.Views;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using XF.Material.Forms.UI.Dialogs;
using Xamarin.Forms;

namespace ZenroZo.ViewModels
{
    public class SelectEnginePageViewModel : ViewModelBase
    {
        INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// _ItemsUnfiltered holds the sorted fetch result and is null until a fetch succeeds;
        /// _ItemsFiltered holds the latest search result.
        /// </summary>
        private List<WheelSizeEngine> _ItemsFiltered ;
        private List<WheelSizeEngine> _ItemsUnfiltered ;

        private string _searchText;
        public ICommand SearchCommand { get; private set; }

        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }

        bool _isEnable = true;

        private List<WheelSizeEngine> _engineList;
        private List<WheelSizeEngine> _finalList;
        private WheelSizeEngine _engineSelect;

        public SelectEnginePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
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

            // Fetches once per view model, so returning from the next page keeps the sorted list.
            // A failed fetch leaves the field null, so the next arrival retries.
            if (_ItemsUnfiltered == null)
            {
                try
                {
                    using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, (Prism.PrismApplicationBase.Current as App).LoadingConfiguration()))
                    {
                        // The call uses the make and model slugs and the year stored on App by the
                        // previous steps.
                        EngineList = await RestService.For<IRestApi>(EndPoints.BaseUrl).GetAllEngine(EndPoints.Key, App.MakeSlug, App.ModelSlug, App.YearSlug.ToString());

                        // Sorts by market name first, then by trim inside each market, e.g. two
                        // engines in one market with trims "2.0" and "1.5" end up ordered "1.5"
                        // then "2.0".
                        EngineList = EngineList.OrderBy(x => x.market.name).ThenBy(n => n.trim).ToList();
                    
                        // The master list is the sorted one, so a cleared search restores the same
                        // order.
                        _ItemsUnfiltered = EngineList;
                        // Resets the selection; a null value does not trigger SelectedEngine.
                        EngineSelect = null;
                    }
                }
                catch (Exception)
                {
                    // Any exception raised inside the block shows the same connection alert.
                    await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                }
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // Clears the selection when leaving, so the page comes back with no row chosen and the
            // same engine can be picked again.
            EngineSelect = null;
        }
        async void SelectedEngine()
        {
            // Ignores selections while a previous one is still being handled.
            if (!IsEnable)
                return;

            IsEnable = false;

            // Without a connection the selection is cleared and the guard reset, leaving the page
            // usable.
            if (!(Prism.PrismApplicationBase.Current as App).CheckConnection())
            {
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                EngineSelect = null;
                IsEnable = true;
                return;
            }
            
            App.EngineSlug = EngineSelect.slug;
            // The label joins the trim and the generation and market formatted names with no
            // separator added here, so any spacing comes from those values.
            App.Engine = EngineSelect.trim + EngineSelect.generation.formatname + EngineSelect.market.formatname;

            // IsEnable is only set back after navigation completes, so taps during the transition
            // are dropped.
            await _navigationService.NavigateAsync("VehicleInfoPage");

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
            // Blank search text, or no loaded list, restores the full sorted list. Otherwise rows
            // whose trim contains the text, ignoring case, are kept in their sorted order.
            if (string.IsNullOrWhiteSpace(_searchText) || _ItemsUnfiltered == null)
            {
                EngineList = _ItemsUnfiltered;
            }
            else
            {
                _ItemsFiltered = new List<WheelSizeEngine>(_ItemsUnfiltered.Where(i => i.trim.ToLower().Contains(_searchText.ToLower())));
                EngineList = _ItemsFiltered;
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
                // Runs the filter on every change of the bound text.
                PerformSearch();
            }
        }

        public List<WheelSizeEngine> EngineList
        {
            get => _engineList;
            set => SetProperty(ref _engineList, value);
        }

        public List<WheelSizeEngine> FinalList
        {
            get => _finalList;
            set => SetProperty(ref _finalList, value);
        }

        public WheelSizeEngine EngineSelect
        {
            get => _engineSelect;
            set
            {
                SetProperty(ref _engineSelect, value);
                // Only a non-null row starts SelectedEngine; it is async void, so this setter
                // returns without waiting for navigation.
                if (value != null)
                    SelectedEngine();
            }
        }
    }
}
