/*
 * Bootstraps the Prism-based Xamarin.Forms app: registers every navigable page, initialises the
 * list and Material libraries, merges style dictionaries chosen by screen size, then navigates to
 * the main page inside a navigation page. It also holds app-wide static state: slug and display
 * values for a vehicle selection, plus a lazily created local database connection shared by every
 * caller. Helper methods build a loading-dialog configuration and report whether the device has
 * internet access.
 */
using Prism;
using Prism.Ioc;
using DLToolkit.Forms.Controls;
using ZenroZo.Data;
using ZenroZo.ViewModels;
using ZenroZo.Views;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs.Configurations;
using System.IO;

namespace ZenroZo
{
    public partial class App
    {

        private MaterialLoadingDialogConfiguration LoadingDialogConfiguration;

        /// <summary>
        /// Static, so every page reads and writes one shared copy for the life of the process
        /// instead of passing these values during navigation.
        /// </summary>
        public static string MakeSlug { get; set; }
        public static int YearSlug { get; set; }
        public static string ModelSlug { get; set; }
        public static string EngineSlug { get; set; }
        public static string TireSlug { get; set; }

        public static string Make { get; set; }
        public static int Year { get; set; }
        public static string Model { get; set; }
        public static string Engine { get; set; }
        public static string Tire { get; set; }

        private AccountTable _accountTable = new AccountTable();

        private const Int32 smallWidthResolution = 1080;
        private const Int32 smallHeightResolution = 1920;

        static BDConnection database;

        private string Email;

        /// <summary>
        /// Created lazily on first read and then reused, so all callers share one connection to a
        /// file in the platform's personal documents folder.
        /// </summary>
        public static BDConnection Database
        {
            get
            {
                if (database == null)
                {
                    string appdata = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    database = new BDConnection(Path.Combine(appdata, "PCI_WHEELSIZE_API_DATA.db"));
                }
                return database;
            }
        }


        public App(IPlatformInitializer initializer)
            : base(initializer)
        {
        }

        /// <summary>
        /// Runs once Prism has finished container setup. The libraries are initialised and the
        /// styles merged before the first navigation, so the first page is built after all of these
        /// are in place.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();

            FlowListView.Init();
            XF.Material.Forms.Material.Init(this);

            LoadStyles();

            // In Prism's URI form this wraps MainPage in a NavigationPage, giving it a navigation
            // stack.
            await NavigationService.NavigateAsync("NavigationPage/MainPage");
        }

        /// <summary>
        /// Each page is registered under its type name so NavigateAsync can resolve it from a
        /// string. Most pages get their view model through Prism's naming convention, while the two
        /// PDF pages name theirs explicitly because those view models sit in a different namespace.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<NavigationPage>();
            containerRegistry.RegisterForNavigation<MainPage>();
            containerRegistry.RegisterForNavigation<AboutPage>();
            containerRegistry.RegisterForNavigation<AccountPage>();
            containerRegistry.RegisterForNavigation<AccountPasswordPage>();
            containerRegistry.RegisterForNavigation<AccountRegPage>();
            containerRegistry.RegisterForNavigation<EULAPage>();
            containerRegistry.RegisterForNavigation<FavoritePage>();
            containerRegistry.RegisterForNavigation<InfoPage>();
            containerRegistry.RegisterForNavigation<MenuAccountPage>();
            containerRegistry.RegisterForNavigation<SelectMakePage>();
            containerRegistry.RegisterForNavigation<SelectYearPage>();
            containerRegistry.RegisterForNavigation<SelectCarModelPage>();
            containerRegistry.RegisterForNavigation<SelectEnginePage>();
            containerRegistry.RegisterForNavigation<SelectTirePage>();
            containerRegistry.RegisterForNavigation<VehicleInfoPage>();
            containerRegistry.RegisterForNavigation<ToolsInfoPage>();
            containerRegistry.RegisterForNavigation<ToolInfoDetailPage>();
            containerRegistry.RegisterForNavigation<Views.PDF.EULAPdfPage, PDF.ViewModels.EULAPdfPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.PDF.QuickGuidePdfPage, PDF.ViewModels.QuickGuidePdfPageViewModel>();
        }

        /// <summary>
        /// Adds the shared style instances to the app's merged dictionaries after CheckScreenSize
        /// decides which branch runs.
        /// </summary>
        void LoadStyles()
        {
            if (CheckScreenSize())
            {
                dictionary.MergedDictionaries.Add(ZenroZo.Style.SmallDevicesStyle.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Frame.SmallDevicesFrame.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Layout.SmallDevicesLayout.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Label.SmallDevicesLabel.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Grid.SmallDevicesGrid.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Image.SmallDevicesImage.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.ListView.SmallDevicesListView.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Frame.SmallDevicesButton.SharedInstance);
            }
            else
            {
                dictionary.MergedDictionaries.Add(ZenroZo.Style.SmallDevicesStyle.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Frame.SmallDevicesFrame.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Layout.SmallDevicesLayout.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Label.SmallDevicesLabel.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Grid.SmallDevicesGrid.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Image.SmallDevicesImage.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.ListView.SmallDevicesListView.SharedInstance);
                dictionary.MergedDictionaries.Add(ZenroZo.Style.Frame.SmallDevicesButton.SharedInstance);
            }
        }

        /// <summary>
        /// Returns true only when both the width and the height fit inside 1080 by 1920. For
        /// example, a 1080 by 2340 display gives false because its height is too large, and a 720
        /// by 1280 display gives true.
        /// </summary>
        static Boolean CheckScreenSize()
        {
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            double Height = mainDisplayInfo.Height;
            double Width = mainDisplayInfo.Width;

            return Width <= smallWidthResolution && Height <= smallHeightResolution;
        }

        /// <summary>
        /// Builds a new configuration on every call and overwrites the stored field, so each caller
        /// receives a fresh object with an amber background, white text and tint, and a corner
        /// radius of 8.
        /// </summary>
        public MaterialLoadingDialogConfiguration LoadingConfiguration()
        {
            LoadingDialogConfiguration = new MaterialLoadingDialogConfiguration();
            LoadingDialogConfiguration.BackgroundColor = Color.FromHex("FFC200");
            LoadingDialogConfiguration.MessageTextColor = Color.White;
            LoadingDialogConfiguration.TintColor = Color.White;
            LoadingDialogConfiguration.CornerRadius = 8;

            return LoadingDialogConfiguration;
        }

        /// <summary>
        /// Only full internet access counts. Constrained, local-only, unknown or no access all
        /// return false.
        /// </summary>
        public bool CheckConnection()
        {
            var current = Connectivity.NetworkAccess;

            if (current == NetworkAccess.Internet)
                return true;
            
            return false;
        }

    }
}
