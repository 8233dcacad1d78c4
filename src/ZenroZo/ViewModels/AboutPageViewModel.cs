/*
 * Supplies the about screen's title, its software and database version texts, and a command that
 * opens a URL. The URL arrives as the command parameter and is handed to the platform to open.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Essentials;

namespace ZenroZo.ViewModels
{
    public class AboutPageViewModel : ViewModelBase
    {
        private string _softwareVersion;
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { SetProperty(ref _softwareVersion, value); }
        }

        
        private string _databaseVersion;
        public string DatabaseVersion
        {
            get { return _databaseVersion; }
            set { SetProperty(ref _databaseVersion, value); }
        }

        public DelegateCommand<string> CommandNavWebSite { get; private set; }

        public AboutPageViewModel(INavigationService navigationService): base(navigationService)
        {
            // The string parameter comes from the binding and is turned into a Uri, which
            // Launcher.OpenAsync passes to the platform handler.
            CommandNavWebSite = new DelegateCommand<string>(async url => await Launcher.OpenAsync(new Uri(url)));
          
            Title = Resources.AppResources.lbAbout;
            // Appends the installed app version to the localized label, e.g. label L with version
            // 1.2 gives "L: 1.2".
            SoftwareVersion = Resources.AppResources.lbVersion+": "+VersionTracking.CurrentVersion;
            DatabaseVersion = "DB: 1.0.0";
        }
    }
}
