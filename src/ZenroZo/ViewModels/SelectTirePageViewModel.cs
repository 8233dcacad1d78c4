/*
 * Drives the last step of the vehicle picker. As soon as the view model is built, it fetches the
 * vehicle data for the make, model, year and engine held on App. It then turns the wheel entries
 * of the first returned vehicle into one selectable row each. Each row carries a tire label in
 * listTire plus copies of that vehicle's body, trim, bolt pattern and other fields, and the rows
 * become both the master list and the bound TireInformation. SearchText filters rows by label.
 * Picking a row through VehicleSelect stores its slug and label on App and opens the vehicle
 * information page with the row passed as the "vehicle" parameter.
 */
using ZenroZo.Model;
using Prism.Services;
using ZenroZo.Views;
using Prism.Navigation;
using ZenroZo.Service;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XF.Material.Forms.UI.Dialogs;
using Xamarin.Forms;
using System.Windows.Input;
using ZenroZo.Resources;

namespace ZenroZo.ViewModels
{
    public class SelectTirePageViewModel : ViewModelBase
    {
        INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// _ItemsUnfiltered is the built row list, the same list object as TireList; _ItemsFiltered
        /// holds the latest search result.
        /// </summary>
        private List<WheelSizeVehicle> _ItemsFiltered ;
        private List<WheelSizeVehicle> _ItemsUnfiltered ;

        private string _searchText;
        public ICommand SearchCommand { get; private set; }

        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }
        
        bool _isEnable = true;

        private WheelSizeVehicle _tireTeste;
        private List<WheelSizeVehicle> _tireInformation;
        /// <summary>
        /// Starts as an empty list so the fetch can add rows to it before anything else is
        /// assigned.
        /// </summary>
        private List<WheelSizeVehicle> _tireList = new List<WheelSizeVehicle>();
        private WheelSizeVehicle _vehicleSelect;

        public SelectTirePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
        {
            Title = AppResources.lbSelectAVehicle;
            _navigationService = navigationService;
            _dialogService = dialogService;
            
            // The fetch starts from the constructor rather than on navigation, and its task is
            // discarded. It therefore runs once per view model, and construction does not wait for
            // it.
            _ = GetAllModelsByMakeYearModelEngine();
            
            CommandHomeButton = new Command(async () => await HomeButton());
            CommandInfoButton = new Command(async () => await InfoButton());
            CommandAccountButton = new Command(async () => await AccountButton());

            SearchCommand = new Command(PerformSearch);
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // Clears the chosen row when leaving, so the same tire can be picked again on return.
            VehicleSelect = null;
        }
        async void SelectedVehicle()
        {
            // Drops a selection that arrives while a previous one is still navigating.
            if (!IsEnable)
                return;

            IsEnable = false;

            // With no connection the selection is undone and the guard reset, so the page stays
            // usable.
            if (!(Prism.PrismApplicationBase.Current as App).CheckConnection())
            {
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
                VehicleSelect = null;
                IsEnable = true;
                return;
            }

            App.TireSlug = VehicleSelect.slug;
            // The stored label is the row's listTire in upper case, e.g. "205/55r16 91 v" would be
            // stored as "205/55R16 91 V".
            App.Tire = VehicleSelect.listTire.ToUpper();

            // The whole row goes to the next page under the key "vehicle", in addition to the App
            // fields.
            var par = new NavigationParameters();
            par.Add("vehicle", VehicleSelect);

            await _navigationService.NavigateAsync("VehicleInfoPage", par);

            IsEnable = true;
        }
        async Task HomeButton()
        {
            // Only "Yes" in the alert returns true and pops back to the root page.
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
        private async Task GetAllModelsByMakeYearModelEngine()
        {
            try
            {
                // The loading dialog stays up for the whole fetch and row building, and closes
                // when the using block ends, including on an exception.
                using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, (Prism.PrismApplicationBase.Current as App).LoadingConfiguration()))
                {
                    //Get all Vehicle from MakeSlug YearSlug ModelSlug EngineSlug
                    TireInformation = await RestService.For<IRestApi>(EndPoints.BaseUrl).GetAllVehicle(EndPoints.Key, App.MakeSlug, App.ModelSlug, App.YearSlug.ToString(), App.EngineSlug);
            
                    // Walks the wheels of the first returned vehicle only. The Count > 0 test
                    // makes an empty result produce no rows instead of indexing past the end. The
                    // bound i <= Count-1 is the same as i < Count.
                    for(int i = 0; TireInformation.Count > 0 && i <= TireInformation[0].wheels.Count-1; i++)
                    {
                        WheelSizeVehicle vehicle = new WheelSizeVehicle();
                    
                        // A wheel with front tire data and no rear tire gives a plain label: the
                        // front tire, load index and speed index joined by spaces. For example,
                        // tire "205/55R16", load 91 and speed "V" give "205/55R16 91 V".
                        if (TireInformation[0].wheels[i].front.tire != "" && TireInformation[0].wheels[i].rear.tire == "")
                        {
                            vehicle.listTire = TireInformation[0].wheels[i].front.tire + " "
                                            + TireInformation[0].wheels[i].front.load_index.ToString() + " "
                                            + TireInformation[0].wheels[i].front.speed_index;

                            vehicle.body = TireInformation[0].body;
                            vehicle.trim = TireInformation[0].trim;
                            // Adds this wheel entry to the new object's wheels list, which the row
                            // built below reuses as its own wheels.
                            vehicle.wheels.Add(TireInformation[0].wheels[i]);
                            vehicle.bolt_pattern = TireInformation[0].bolt_pattern;
                            vehicle.centre_bore = TireInformation[0].centre_bore;
                            vehicle.engine_code = TireInformation[0].engine_code;
                            vehicle.engine_type = TireInformation[0].engine_type;
                            vehicle.lock_text = TireInformation[0].lock_text;
                            vehicle.lock_type = TireInformation[0].lock_type;
                            vehicle.slug = TireInformation[0].slug;
                            vehicle.torque = TireInformation[0].torque;


                            // ID records the wheel's index i, so when some wheels are skipped the
                            // IDs have gaps; for example, rows built only for wheels 0 and 2 get
                            // IDs 0 and 2.
                            TireList.Add(new WheelSizeVehicle 
                            { 
                                ID = i,
                                listTire = vehicle.listTire,
                                body = vehicle.body,
                                trim = vehicle.trim,
                                wheels = vehicle.wheels,
                                bolt_pattern = vehicle.bolt_pattern,
                                centre_bore = vehicle.centre_bore,
                                engine_code = vehicle.engine_code,
                                engine_type = vehicle.engine_type,
                                lock_text = vehicle.lock_text,
                                lock_type = vehicle.lock_type,
                                slug = vehicle.slug,
                                torque = vehicle.torque,
                            });

                        }
                        else if (TireInformation[0].wheels[i].front.tire != "" && TireInformation[0].wheels[i].rear.tire != "")
                        {
                            // When both front and rear tires have text, the label names both
                            // axles, e.g. "F: 245/40R18 97 Y R: 275/35R18 99 Y". A wheel whose
                            // front tire is empty matches neither branch and adds no row.
                            vehicle.listTire =  "F: " +TireInformation[0].wheels[i].front.tire + " "
                                            + TireInformation[0].wheels[i].front.load_index.ToString() + " "
                                            + TireInformation[0].wheels[i].front.speed_index
                                            + " R: "
                                            +TireInformation[0].wheels[i].rear.tire + " "
                                            + TireInformation[0].wheels[i].rear.load_index.ToString() + " "
                                            + TireInformation[0].wheels[i].rear.speed_index;

                            vehicle.body = TireInformation[0].body;
                            vehicle.trim = TireInformation[0].trim;
                            vehicle.wheels.Add(TireInformation[0].wheels[i]);
                            vehicle.bolt_pattern = TireInformation[0].bolt_pattern;
                            vehicle.centre_bore = TireInformation[0].centre_bore;
                            vehicle.engine_code = TireInformation[0].engine_code;
                            vehicle.engine_type = TireInformation[0].engine_type;
                            vehicle.lock_text = TireInformation[0].lock_text;
                            vehicle.lock_type = TireInformation[0].lock_type;
                            vehicle.slug = TireInformation[0].slug;
                            vehicle.torque = TireInformation[0].torque;

                            // Copies the same fields into the row as the front-only branch,
                            // including ID = i.
                            TireList.Add(new WheelSizeVehicle
                            {
                                ID = i,
                                listTire = vehicle.listTire,
                                body = vehicle.body,
                                trim = vehicle.trim,
                                wheels = vehicle.wheels,
                                bolt_pattern = vehicle.bolt_pattern,
                                centre_bore = vehicle.centre_bore,
                                engine_code = vehicle.engine_code,
                                engine_type = vehicle.engine_type,
                                lock_text = vehicle.lock_text,
                                lock_type = vehicle.lock_type,
                                slug = vehicle.slug,
                                torque = vehicle.torque,
                            });
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Any exception in the fetch or the row building ends here; rows added before the
                // failure are still used by the steps below.
                await _dialogService.DisplayAlertAsync("Network", AppResources.lbWifiConnection, "Ok");
            }

            // Runs on success and failure alike. The bound list is replaced by the built rows, so
            // the page shows tire rows rather than the raw API vehicles.
            TireInformation = TireList;

            // The master list is the same object as TireList, so a cleared search shows exactly
            // these rows.
            _ItemsUnfiltered = TireList;

            // Clears any selection; the setter ignores null, so no navigation starts.
            VehicleSelect = null;
            
        }

        public void PerformSearch()
        {
            // Blank or whitespace search text restores every row. Otherwise rows whose listTire
            // contains the text, ignoring case, are kept; e.g. "r17" matches "225/45R17 91 W".
            if (string.IsNullOrWhiteSpace(_searchText))
            {
                 TireInformation = _ItemsUnfiltered;
            }
            else
            {
                _ItemsFiltered = new List<WheelSizeVehicle>(_ItemsUnfiltered.Where(i => i.listTire.ToLower().Contains(_searchText.ToLower())));
                TireInformation = _ItemsFiltered;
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
                // Filters on every change of the text, so the list follows typing.
                PerformSearch();
            }
        }

        public WheelSizeVehicle TireTeste
        {
            get => _tireTeste;
            set => SetProperty(ref _tireTeste, value);
        }
        
        public List<WheelSizeVehicle> TireInformation
        {
            get => _tireInformation;
            set => SetProperty(ref _tireInformation, value);
        }
        
        public List<WheelSizeVehicle> TireList
        {
            get => _tireList;
            set => SetProperty(ref _tireList, value);
        }
        
        public WheelSizeVehicle VehicleSelect
        {
            get => _vehicleSelect;
            set
            {
                SetProperty(ref _vehicleSelect, value);

                // Only a non-null row starts SelectedVehicle; being async void, it is not awaited
                // by this setter.
                if (value != null)
                    SelectedVehicle();
            }
        }
    }
}
