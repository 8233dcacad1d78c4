/*
 * Lists the adapter tools that match a vehicle's bolt pattern. It receives the pattern string
 * under "BoltPattern", splits it at 'x' into a stud count and a circle diameter, and queries a
 * local AdapterTable to fill ToolsInfo. Picking a row through ToolsInfoSelected passes that tool
 * to the detail page under "ToolSelect". IsEnable blocks a second navigation while one is in
 * progress.
 */
using ZenroZo.Data;
using ZenroZo.Model;
using ZenroZo.Resources;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Navigation;
using System.Windows.Input;
using Xamarin.Forms;
using Prism.Services;
using XF.Material.Forms.UI.Dialogs;

namespace ZenroZo.ViewModels
{
    public class ToolsInfoPageViewModel : ViewModelBase
    {
        // Vars
        private INavigationService _navigationService;
        private IPageDialogService _dialogService;
        private bool _isEnable = true;
        private List<ToolsInformation> _toolsInfo;
        private ToolsInformation _toolsInfoselected;
        private string _toolName;


        // Command
        public ICommand CommandHomeButton { get; private set; }
        public ICommand CommandInfoButton { get; private set; }
        public ICommand CommandAccountButton { get; private set; }



        // Constructor
        public ToolsInfoPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
        {
            Title = "Vehicle Information";
            _navigationService = navigationService;
            _dialogService = dialogService;

            CommandHomeButton = new Command(async () => { await HomeButton(); });
            CommandInfoButton = new Command(async () => { await InfoButton(); });
            CommandAccountButton = new Command(async () => { await AccountButton(); });

        }


        // Life Cycle
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("BoltPattern"))
            {
                BoltPattern = (string)parameters["BoltPattern"];
                AdapterTable _adapterTable = new AdapterTable();


                // "---" is the placeholder VehicleInfoPageViewModel sends when the pattern is
                // unknown. In that case no query runs and ToolsInfo keeps its previous value,
                // which is null on the first visit.
                if (BoltPattern != "---")
                {
                    using (await MaterialDialog.Instance.LoadingDialogAsync(AppResources.lbLoading, ((App)App.Current).LoadingConfiguration()))
                    {

                        string[] n = BoltPattern.Split('x');
                        // The diameter stays a string; only a decimal comma is normalised to a dot
                        // before the lookup.
                        ToolsInfo = _adapterTable.GetToolsInfo(System.Convert.ToDouble(n[0]), n[1].Replace(",", "."));

                    }

                }



               
            }

            // The selection is cleared on every arrival, including the return from the detail
            // page, so the same tool can be picked again. A null value does not trigger
            // navigation.
            ToolsInfoSelected = null;
        }


        // Function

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

        /// <summary>
        /// Called from the ToolsInfoSelected setter for each non-null value. The IsEnable guard
        /// drops repeated taps until the detail page navigation completes.
        /// </summary>
        private async void NavigationToolDetail()
        {
            if (!IsEnable)
                return;

            IsEnable = false;

            // ToolInfoDetailPageViewModel reads this object back under the same "ToolSelect" key.
            NavigationParameters pm = new NavigationParameters
            {
                { "ToolSelect", ToolsInfoSelected }
            };

            await _navigationService.NavigateAsync("ToolInfoDetailPage", pm);

            IsEnable = true;


        }



        // Property


        public string BoltPattern { get; set; }
        public List<ToolsInformation> ToolsInfo { get => _toolsInfo; set => SetProperty(ref _toolsInfo, value); }
        /// <summary>
        /// Assigning a non-null tool stores it and at once starts navigation to the detail page.
        /// </summary>
        public ToolsInformation ToolsInfoSelected { get => _toolsInfoselected; set { SetProperty(ref _toolsInfoselected, value); if (value != null) { NavigationToolDetail(); } } }
        public string ToolName { get => _toolName; set => SetProperty(ref _toolName, value); }
        public bool IsEnable { get => _isEnable; set => SetProperty(ref _isEnable, value); }

    }
}
