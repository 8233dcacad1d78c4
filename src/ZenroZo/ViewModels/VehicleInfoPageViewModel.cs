/*
 * Shows wheel fitment data for the vehicle chosen on earlier pages, whose make, model, year,
 * engine and slugs come from static App fields. On every navigation it fetches the matching
 * records through Refit, takes the first one and formats each field for display, using "---" where
 * data is absent and adding torque converted from newton-metres to foot-pounds. The favourites
 * star image file name also serves as state: it decides whether SaveFavorite inserts the vehicle
 * into the local FavoriteTable or deletes it, and then it flips. Confirm passes the displayed bolt
 * pattern to the tools page. IsEnable stops confirm and favourite actions from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Linq;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using ZenroZo.Model;
using ZenroZo.Service;
using ZenroZo.Data;
using XF.Material.Forms.UI.Dialogs;
using Refit;
using Xamarin.Forms;
using ZenroZo.Resources;

namespace ZenroZo.ViewModels
{
    public class VehicleInfoPageViewModel : ViewModelBase
    {
        //vars
        private INavigationService _navigationService;
        private IPageDialogService _dialogService;
        private WheelSizeEngine _vehicleInformation;
        private List<WheelSizeEngine> _finalList;
        private Favorite _favorite;
        /// <summary>
        /// Local favourites store, used by the constructor's lookup and by SaveFavorite.
        /// </summary>
        private FavoriteTable _favoriteTable = new FavoriteTable();
        private bool _isEnable = true;
        private string _make = "";
        private string _carModel = "";
        private string _modelYear = "";
        private string _engineTrim = "";
        private string _tireInfo = "";
        private string _diameter = "";
        private string _boltPattern = "";
        private string _hub = "";
        private string _thread = "";
        private string _offset = "";
        private string _width = "";
        private string _lockType = "";
        private string _torque = "";
        private string _source = "";
        /// <summary>
        /// Starts true and is set false, with NoTools set true, only when both the hub and the bolt
        /// pattern are missing; nothing in this class sets them back.
        /// </summary>
        private bool _noToolsButtom = true;
        private bool _noTools;


        // Commands
        public ICommand CommandConfirm { get; private set; }
        public ICommand CommandSaveFavorite { get; private set; }
        public ICommand CommandGoback { get; private set; }
        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }





        // Constructor
        public VehicleInfoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService)
        {
            Title = "Vehicle Information";
            _navigationService = navigationService;
            _dialogService = pageDialogService;

            // The star image is chosen from whether the current App vehicle already has a
            // favourite row. SaveFavorite later compares Source with "star_amarelo.png" to choose
            // between insert and delete.
            if (_favoriteTable.GetFavorite(App.Make, App.Year.ToString(), App.Model, App.Engine).Count() > 0)
            {
                Source = "fullstar_amarelo.png";
            }
            else
            {
                Source = "star_amarelo.png";
            }



            CommandConfirm = new DelegateCommand(async () => { await NavigationConfirm(); });
            CommandSaveFavorite = new DelegateCommand(async () => { await SaveFavorite(); });
            CommandGoback = new DelegateCommand(async () => { await NavigationGoBack(); });
            CommandHomeButton = new DelegateCommand(async () => { await HomeButton(); });
            CommandInfoButton = new DelegateCommand(async () => { await InfoButton(); });
            CommandAccountButton = new DelegateCommand(async () => { await AccountButton(); });


        }



        // Life Cycle
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, ((App)App.Current).LoadingConfiguration()))
                {
                    // The data is fetched again on every arrival, including the return from the
                    // tools page; no list is cached here.
                    FinalList = await RestService.For<IRestApi>(EndPoints.BaseUrl).GetAllInformationVehicle(EndPoints.Key, App.MakeSlug, App.ModelSlug, App.YearSlug.ToString(), App.EngineSlug);
                    // Only the first record is used. An empty result falls back to a default
                    // WheelSizeEngine, so the checks below read default fields rather than a null
                    // object.
                    VehicleInformation = FinalList.FirstOrDefault() ?? new WheelSizeEngine();

                    Make = App.Make;
                    CarModel = App.Model;
                    ModelYear = App.Year.ToString();
                    EngineTrim = App.Engine;


                    // Both an empty value and "N/A" become "---", which ToolsInfoPageViewModel
                    // treats as a request to skip its query.
                    if (!string.IsNullOrEmpty(VehicleInformation.bolt_pattern) && VehicleInformation.bolt_pattern != "N/A")
                    {
                        BoltPattern = VehicleInformation.bolt_pattern;
                    }
                    else
                    {
                        BoltPattern = "---";
                    }

                    if (VehicleInformation.centre_bore != null)
                    {
                        Hub = VehicleInformation.centre_bore.ToString();
                    }
                    else
                    {
                        Hub = "---";
                    }

                    // Because of the mapping above, BoltPattern is "---" here whenever the pattern
                    // is missing, so this fires only when the hub is also "---".
                    if (Hub == "---" && (BoltPattern == "N/A" || BoltPattern == "---"))
                    {
                        NoTools = true;
                        NoToolsButtom = false;
                    }

                    if (VehicleInformation.lock_text != null)
                    {
                        // Text starting with "M" is read as a thread of size x pitch. For example,
                        // "M12x1.5" becomes "M12mm x 1.5mm". Such text needs an 'x', and any lock
                        // text must be non-empty for Substring.
                        if (VehicleInformation.lock_text.Substring(0, 1) == "M")
                        {
                            string[] locktext = VehicleInformation.lock_text.Split('x');
                            Thread = locktext[0] + "mm x " + locktext[1] + "mm";
                        }
                        else
                        {
                            Thread = VehicleInformation.lock_text;
                        }
                    }
                    else
                    {
                        Thread = "---";
                    }


                    // Only an empty string is replaced; a null lock_type is passed through as
                    // null.
                    if (VehicleInformation.lock_type != "")
                    {
                        LockType = VehicleInformation.lock_type;
                    }
                    else
                    {
                        LockType = "---";
                    }

                    if (VehicleInformation.torque != null)
                    {
                        // A range such as "110 - 130 Nm" splits into "110 " and " 130 Nm". Each
                        // end is multiplied by 0.73756 and rounded with Math.Round (ties to even),
                        // so 110 gives 81 and 130 gives 96. The first part must be a bare number,
                        // because "Nm" is stripped only from the second.
                        string[] torque = VehicleInformation.torque.Split('-');

                        if (torque.Count() == 2)
                        {
                            Torque = torque[0] + " / " + Math.Truncate(Math.Round(Convert.ToDouble(torque[0].Trim()) * 0.73756)).ToString() + "'ft-lb" + " - " + torque[1] + " / " + Math.Truncate(Math.Round(Convert.ToDouble(torque[1].Trim().Replace("Nm", "")) * 0.73756)).ToString() + "'ft-lb";
                        }
                        else
                        {
                            // A single value is handled the same way. For example, "120 Nm" gives
                            // "120 Nm / 89 'ft-lb", since 120 × 0.73756 = 88.5.
                            Torque = VehicleInformation.torque + " / " + Math.Truncate(Math.Round(Convert.ToDouble(VehicleInformation.torque.Trim().Replace("Nm", "")) * 0.73756)).ToString() + " 'ft-lb";
                        }
                    }
                    else
                    {
                        Torque = "---";
                    }
                }
            }
            catch (Exception)
            {
                // An exception from the request or from any parse above lands here. Setting
                // BoltPattern to "---" makes the tools page skip its query if the user confirms.
                BoltPattern = "---";
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
            }


        }







        // Function
        private async Task NavigationConfirm()
        {
            if (!IsEnable)
                return;

            IsEnable = false;

            // The pattern is passed exactly as displayed, including the "---" placeholder.
            NavigationParameters pm = new NavigationParameters
            {
                { "BoltPattern", BoltPattern }
            };

            await _navigationService.NavigateAsync("ToolsInfoPage", pm);

            IsEnable = true;


        }

        private async Task SaveFavorite()
        {
            if (!IsEnable)
                return;

            IsEnable = false;

            // The hollow star means the vehicle is not yet saved, so it is inserted; any other
            // image means it is deleted. The image is then flipped to match.
            if (Source == "star_amarelo.png")
            {

                using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbInsertFavorite, ((App)App.Current).LoadingConfiguration()))
                {
                    // The record is built only from static App fields, not from the fetched
                    // VehicleInformation.
                    Favorite = new Favorite();

                    Favorite.fav_Make = App.Make;
                    Favorite.fav_Model = App.Model;
                    Favorite.fav_Year = App.Year;
                    Favorite.fav_Engine = App.Engine;
                    Favorite.fav_MakeSlug = App.MakeSlug;
                    Favorite.fav_ModelSlug = App.ModelSlug;
                    Favorite.fav_YearSlug = App.YearSlug;
                    Favorite.fav_EngineSlug = App.EngineSlug;

                    _favoriteTable.insertFavorite(Favorite);

                }


                Source = "fullstar_amarelo.png";
            }
            else
            {

                using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbDeleteFavorite, ((App)App.Current).LoadingConfiguration()))
                {
                    // The delete path builds a new Favorite with the same field values rather than
                    // reusing a stored row.
                    Favorite = new Favorite();

                    Favorite.fav_Make = App.Make;
                    Favorite.fav_Model = App.Model;
                    Favorite.fav_Year = App.Year;
                    Favorite.fav_Engine = App.Engine;
                    Favorite.fav_MakeSlug = App.MakeSlug;
                    Favorite.fav_ModelSlug = App.ModelSlug;
                    Favorite.fav_YearSlug = App.YearSlug;
                    Favorite.fav_EngineSlug = App.EngineSlug;


                    _favoriteTable.deleteFavorite(Favorite);

                }


                Source = "star_amarelo.png";
            }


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


        private async Task NavigationGoBack()
        {
            // Returns one page back in the navigation stack, unlike HomeButton, which goes to the
            // root.
            await _navigationService.GoBackAsync();
        }


        // Property

        public WheelSizeEngine VehicleInformation { get => _vehicleInformation; set => SetProperty(ref _vehicleInformation, value); }
        public List<WheelSizeEngine> FinalList { get => _finalList; set => SetProperty(ref _finalList, value); }
        public Favorite Favorite { get => _favorite; set => SetProperty(ref _favorite, value); }
        public bool IsEnable { get => _isEnable; set => SetProperty(ref _isEnable, value); }
        public string Make { get => _make; set => SetProperty(ref _make, value); }
        public string CarModel { get => _carModel; set => SetProperty(ref _carModel, value); }
        public string ModelYear { get => _modelYear; set => SetProperty(ref _modelYear, value); }
        public string EngineTrim { get => _engineTrim; set => SetProperty(ref _engineTrim, value); }
        public string TireInfo { get => _tireInfo; set => SetProperty(ref _tireInfo, value); }
        public string Diameter { get => _diameter; set => SetProperty(ref _diameter, value); }
        public string BoltPattern { get => _boltPattern; set => SetProperty(ref _boltPattern, value); }
        public string Hub { get => _hub; set => SetProperty(ref _hub, value); }
        public string Thread { get => _thread; set => SetProperty(ref _thread, value); }
        public string Offset { get => _offset; set => SetProperty(ref _offset, value); }
        public string Width { get => _width; set => SetProperty(ref _width, value); }
        public string LockType { get => _lockType; set => SetProperty(ref _lockType, value); }
        public string Torque { get => _torque; set => SetProperty(ref _torque, value); }
        public string Source { get => _source; set => SetProperty(ref _source, value); }
        public bool NoToolsButtom { get => _noToolsButtom; set => SetProperty(ref _noToolsButtom, value); }
        public bool NoTools { get => _noTools; set => SetProperty(ref _noTools, value); }



    }
}
