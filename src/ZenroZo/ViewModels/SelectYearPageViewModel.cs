/*
 * Drives the year picker for the make stored in App.MakeSlug. On the first navigation it fetches
 * the years from the REST API through Refit, behind a loading dialog, and keeps that list as the
 * unfiltered source. Each change to SearchText filters the source by a substring of the year name
 * and republishes YearList. Picking a year through the YearSelect setter writes the year's slug
 * and name into static App state and opens the model page, with IsEnable blocking a second pick
 * while that runs. The header buttons go home after a confirmation, or open the about or
 * favourites page.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using ZenroZo.Service;
using ZenroZo.Model;
using XF.Material.Forms.UI.Dialogs;
using Refit;
using Xamarin.Forms;
using ZenroZo.Resources;

namespace ZenroZo.ViewModels
{
    public class SelectYearPageViewModel : ViewModelBase
    {
        //Vars
        private INavigationService _navigationService;
        private IPageDialogService _dialogService;
        /// <summary>
        /// Holds the last search result; it is rebuilt on every non-empty search.
        /// </summary>
        private List<WheelSizeYear> _ItemsFiltered;
        /// <summary>
        /// Full year list from the API; null means it is not loaded yet, which OnNavigatedTo uses
        /// to decide whether to fetch.
        /// </summary>
        private List<WheelSizeYear> _ItemsUnfiltered;
        /// <summary>
        /// Re-entry guard: while false, further selections are ignored.
        /// </summary>
        private bool _isEnable = true;
        private string _searchText;
        private List<WheelSizeYear> _yearList;
        private WheelSizeYear _yearSelect;


        // Command
        public ICommand SearchCommand { get; private set; }
        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }


        // Constructor
        public SelectYearPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
        {
            Title = AppResources.lbSelectAVehicle;
            _navigationService = navigationService;
            _dialogService = dialogService;

            CommandHomeButton = new Command(async () => { await HomeButton(); });
            CommandInfoButton = new Command(async () => { await InfoButton(); });
            CommandAccountButton = new Command(async () => { await AccountButton(); });
            SearchCommand = new Command(() => PerformSearch());


        }


        // Life Cycle
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Years are fetched only once per view model instance, so coming back from the model
            // page reuses the list; after a failed fetch the field stays null and the next
            // navigation tries again.
            if (_ItemsUnfiltered == null)
            {
                try
                {
                    using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, ((App)App.Current).LoadingConfiguration()))
                    {
                        YearList = await RestService.For<IRestApi>(EndPoints.BaseUrl).GetAllYears(EndPoints.Key, App.MakeSlug);
                        _ItemsUnfiltered = YearList;
                        // A null value does not trigger SelectedYear in the setter, so this only
                        // clears any earlier selection.
                        YearSelect = null;
                    }
                }
                catch (Exception)
                {
                    await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                }
            }

        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Leaving the page clears the selection, so the list shows no selected row on return.
            YearSelect = null;

        }


        // Function
        private async void SelectedYear()
        {
            if (!IsEnable)
                return;

            IsEnable = false;

            // When offline, the user is alerted and the selection is cleared, so the page stays
            // usable for another try.
            if (!((App)App.Current).CheckConnection())
            {
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                YearSelect = null;
                IsEnable = true;
                return;
            }

            // The model page and the vehicle info page later read these static App values
            // (VehicleInfoPageViewModel uses App.YearSlug and App.Year).
            App.YearSlug = YearSelect.slug;
            App.Year = YearSelect.name;

            await _navigationService.NavigateAsync("SelectCarModelPage");
            IsEnable = true;




        }
        private async Task HomeButton()
        {
            bool answer = await _dialogService.DisplayAlertAsync("Information", "Return to home screen ?", "Yes", "No");
            if (answer == true)
            {
                await _navigationService.GoBackToRootAsync();
            }

        }
        private async Task InfoButton()
        {
            await _navigationService.NavigateAsync("AboutPage");
        }
        private async Task AccountButton()
        {
            await _navigationService.NavigateAsync("FavoritePage");
        }

        public void PerformSearch()
        {
            // An empty or whitespace search, or a list not yet loaded, restores the full list,
            // which may itself be null.
            if (string.IsNullOrWhiteSpace(SearchText) || _ItemsUnfiltered == null)
            {
                YearList = _ItemsUnfiltered;

            }
            else
            {
                // Contains is a case-sensitive ordinal match anywhere in the name. For example,
                // "19" keeps "2019" and "1998" but drops "2020".
                _ItemsFiltered = new List<WheelSizeYear>(_ItemsUnfiltered.Where(i => i.name.ToString().Contains(SearchText)));
                YearList = _ItemsFiltered;
            }
        }


        // Property
        public bool IsEnable { get => _isEnable; set => SetProperty(ref _isEnable, value); }
        /// <summary>
        /// Every keystroke reruns the filter through PerformSearch, so the search command is not
        /// needed for live filtering.
        /// </summary>
        public string SearchText { get => _searchText; set { SetProperty(ref _searchText, value); PerformSearch(); } }
        public List<WheelSizeYear> YearList { get => _yearList; set => SetProperty(ref _yearList, value); }
        /// <summary>
        /// Any non-null assignment, including one from list binding, starts SelectedYear right
        /// after the change is stored.
        /// </summary>
        public WheelSizeYear YearSelect { get => _yearSelect; set { SetProperty(ref _yearSelect, value); if (value != null) { SelectedYear(); } } }



    }
}
