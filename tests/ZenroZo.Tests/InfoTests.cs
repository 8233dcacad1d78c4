/*
 * Checks the About page and the site links. About shows the app version, and its logo opens a
 * site. The main page's two logos open their own sites. The quick guide command opens the version
 * history, and the guide page shows its PDF. Each test starts a fresh Phone and reads the console
 * text that Run returns.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZenroZo.ViewModels;

namespace ZenroZo.Tests
{
    [Collection("phone")]
    public class InfoTests
    {
        [Fact]
        public void AboutShowsTheVersionAndItsLogoOpensTheVendorSite()
        {
            var output = new Phone().Consented().Run("tap About", "tap NewZALVINIALogoBlack.PNG");

            Assert.StartsWith("== AboutPage: About", Phone.Screens(output)[1]);
            Assert.Contains("Versão: 1.0.0", output);
            Assert.Contains("[open] https://www.vendor-site.example/", output);
        }

        [Fact]
        public void MainPageLogosOpenTheirSites()
        {
            var output = new Phone().Run("tap logoZenroZoWhite.png", "tap NewTSSLogoBlack.PNG");

            Assert.Contains("[open] https://www.lathemaker.example/", output);
            Assert.Contains("[open] https://www.partner-tools.example/", output);
        }

        [Fact]
        public void QuickGuideCommandOpensTheVersionHistory()
        {
            // The Action runs on the main thread inside Script.ReadLine, which then returns an
            // empty line that Run ignores. Run then settles the loop and prints the page again, so
            // the last screen is the one the command opened.
            var info = Phone.Screens(new Phone().Consented().Run(() => ((MainPageViewModel)ConsoleHost.CurrentPage.BindingContext).CommandQuickGuide.Execute(null))).Last();

            Assert.StartsWith("== InfoPage", info);
            Assert.Contains("VERSION HISTORY", info);
            Assert.Contains("* Release ZENROZO App", info);
        }

        [Fact]
        public void QuickGuidePdfPageShowsTheGuide()
        {
            var guide = Phone.Screens(new Phone().Run(Phone.Navigate("QuickGuidePdfPage"))).Last();

            Assert.StartsWith("== QuickGuidePdfPage: Quick Guide", guide);
            Assert.Contains("(web: EZ_ADAS_Guide.pdf)", guide);
        }
    }
}
