/*
 * Lists saved favorite vehicles. When one is selected, it copies that vehicle's make, year, model
 * and engine names and slugs into static fields on App, then opens the vehicle info page. The list
 * is reloaded on each navigation to this page, on a worker thread and behind a loading dialog.
 * Selection can start the search through the FavoriteSelected setter or through
 * FavoriteSelectedCommand, and IsEnable stops a second run while the first is in progress.
 */
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;

using ZenroZo.Data;
using ZenroZo.Model;
using ZenroZo.Resources;

using System.Collections.Generic;
using System.Threading.Tasks;

using System.Windows.Input;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs;

namespace ZenroZo.ViewModels
{
    public class FavoritePageViewModel : ViewModelBase
    {
        private INavigationService _navigationService;
        private IPageDialogService _pageDialogService;


        public ICommand FavoriteSelectedCommand { get; private set; }


        private List<Favorite> _listFavorite;
        
        private Favorite _favoriteSelected;
        
        private List<WheelSizeEngine> _wheelSizeVehicleFavorite;
        
        /// <summary>
        /// Starts as an empty list so that bindings see no items instead of null.
        /// </summary>
        private List<WheelSizeEngine> _tireList = new List<WheelSizeEngine>();
        private bool _isEnable = true;
        
        public FavoritePageViewModel(INavigationService navigationService,IPageDialogService dialogService) : base(navigationService)
        {
            _navigationService = navigationService;
            _pageDialogService = dialogService;
            FavoriteSelectedCommand = new Command(async () =>
            {
                await SearchFavorite();

            });
        }
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            FavoriteTable _favoriteTable = new FavoriteTable();

           

            // Task.Run is not awaited, so OnNavigatedTo returns at once. The using block disposes
            // the loading dialog after GetFavoriteList returns, which closes it.
            Task.Run(async () =>
            {
                using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, ((App)App.Current).LoadingConfiguration()))
                {
                    ListFavorite = _favoriteTable.GetFavoriteList();
                }
            });
           

        }
         
        /// <summary>
        /// Connectivity is checked before anything changes; when offline it alerts and re-enables
        /// without touching the App fields.
        /// </summary>
        private async Task SearchFavorite()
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


            FavoriteTable _favoriteTable = new FavoriteTable();
            // fav_Year is joined to an empty string to pass it as text, e.g. 2015 becomes "2015".
            _favoriteTable.GetFavoriteListSlug(FavoriteSelected.fav_Make, ""+FavoriteSelected.fav_Year, FavoriteSelected.fav_Model, FavoriteSelected.fav_Engine);

            // The App-wide static fields are set before NavigateAsync, so they already hold the
            // selected vehicle when VehicleInfoPage is created.
            App.Make = FavoriteSelected.fav_Make;
            App.Year = FavoriteSelected.fav_Year;
            App.Model = FavoriteSelected.fav_Model;
            App.Engine = FavoriteSelected.fav_Engine;

            App.MakeSlug = FavoriteSelected.fav_MakeSlug;
            App.YearSlug = FavoriteSelected.fav_YearSlug;
            App.ModelSlug = FavoriteSelected.fav_ModelSlug;
            App.EngineSlug = FavoriteSelected.fav_EngineSlug;

            await _navigationService.NavigateAsync("VehicleInfoPage");
          
            IsEnable = true;
          
        }
        public List<Favorite> ListFavorite { get { return _listFavorite; } set { SetProperty(ref _listFavorite, value); } }
        /// <summary>
        /// Assigning a non-null favorite starts SearchFavorite without awaiting it; assigning null
        /// only raises the notification.
        /// </summary>
        public Favorite FavoriteSelected { get { return _favoriteSelected; } set { SetProperty(ref _favoriteSelected, value); if (_favoriteSelected != null) { SearchFavorite(); } } }
        public List<WheelSizeEngine> WheelSizeVehicleFavorite { get { return _wheelSizeVehicleFavorite; } set { SetProperty(ref _wheelSizeVehicleFavorite, value); } }
        public List<WheelSizeEngine> TireList { get { return _tireList; } set { SetProperty(ref _tireList, value); } }
        public bool IsEnable { get { return _isEnable; } set { SetProperty(ref _isEnable, value); } }
    }
}
