/*
 * Covers first start, the consent flow and the account screens. Each test drives a Phone through
 * console inputs and checks the printed screens. Where something is stored, the test reads the
 * phone's SQLite database or its secure-storage file directly.
 */
using System.IO;
using System.Linq;
using SQLite;
using Xamarin.Forms;
using Xunit;
using ZenroZo.Model;
using ZenroZo.ViewModels;

namespace ZenroZo.Tests
{
    [Collection("phone")]
    public class StartAndAccountTests
    {
        private static string Last(string output) => Phone.Screens(output).Last();

        [Fact]
        public void StartShowsMainPageWithItsCardsAndLogos()
        {
            var main = Last(new Phone().Run());

            Assert.StartsWith("== MainPage ==", main);
            foreach (var text in new[] { "Selecione o veículo a que mais se pareça com seu veículo", "Favoritos", "About",
                                         "(image: logoZenroZoWhite.png)", "(image: NewTSSLogoBlack.PNG)" })
                Assert.Contains(text, main);
        }

        [Fact]
        public void ConsentOpensTheEulaBeforeGetStartedStoresTheTokenAndAccount()
        {
            var phone = new Phone();
            // Screens: 0 is the main page. 1 is the EULA page reached from Favoritos, with GET
            // STARTED disabled. 2 is the same page after the disabled tap does nothing. 3 is the
            // PDF. 4 is the EULA page again after back. 5 is the main page after consenting. 6 is
            // About.
            var screens = Phone.Screens(phone.Run("tap Favoritos", "tap GET STARTED", "tap EULA AND PRIVACY POLICY", "back", "tap GET STARTED", "tap About"));

            Assert.StartsWith("== EULAPage", screens[1]);
            Assert.Contains("[GET STARTED] (disabled)", screens[1]);
            Assert.StartsWith("== EULAPage", screens[2]);
            Assert.Contains("(web: EULA_ZENROZO_APP.pdf)", screens[3]);
            // No " (disabled)" follows the button once the EULA has been opened. The \r is removed
            // so the "\n" match works with either line ending.
            Assert.Contains("[GET STARTED]\n", screens[4].Replace("\r", ""));
            Assert.StartsWith("== MainPage", screens[5]);
            Assert.StartsWith("== AboutPage", screens[6]);
            using (var db = new SQLiteConnection(phone.Database))
                Assert.Equal(1, db.Table<Account>().Count());
            Assert.Contains("token", File.ReadAllText(Path.Combine(phone.Home, "Documents", ".securestorage.json")));

            // A second Run on the same Home starts a new App. About opening directly, rather than
            // going through the EULA, shows that the consent outlived the restart.
            Assert.StartsWith("== AboutPage", Last(phone.Run("tap About")));
        }

        [Fact]
        public void AccountPageShowsTheEmailAndTheTokenInUpperCase()
        {
            var phone = new Phone().Consented();
            var account = Last(phone.Run(() => ((MainPageViewModel)ConsoleHost.CurrentPage.BindingContext).CommandAccount.Execute(null)));

            // For a file like {"token":"abc"}, splitting on quotes gives {, token, :, abc, }, so
            // index 3 is the value of the first key.
            var token = File.ReadAllText(Path.Combine(phone.Home, "Documents", ".securestorage.json")).Split('"')[3];
            Assert.StartsWith("== AccountPage: Account Information", account);
            Assert.Contains("Email : \n", account.Replace("\r", ""));
            Assert.Contains("ID : " + token.ToUpper(), account);

            var fresh = Phone.Screens(new Phone().Run(Phone.Navigate("AccountPage"))).Last();
            Assert.StartsWith("== AccountPage: Account Information", fresh);
            // A phone that never consented has no stored token, so the ID line is empty.
            Assert.Contains("ID : \n", fresh.Replace("\r", ""));
        }

        [Fact]
        public void RegistrationStoresTheEmailAndReturnsToMainPage()
        {
            var phone = new Phone();
            // Screens: 0 is the main page, 1 is registration after the navigation step, 2 is after
            // typing, 3 is after "Ok" answers the alert, 4 is after the second Login, and 5 is the
            // account page.
            var output = phone.Run(Phone.Navigate("AccountRegPage"), "type Email = mechanic@garage.example", "tap Login", "Ok", "tap Login",
                () => ((MainPageViewModel)ConsoleHost.CurrentPage.BindingContext).CommandAccount.Execute(null));
            var screens = Phone.Screens(output);

            Assert.Contains("[alert] Information: We sent an activation code to your e - mail. Please check also junk mail or spam folder. [Ok]", output);
            Assert.StartsWith("== AccountPasswordPage", screens[3]);
            Assert.StartsWith("== MainPage", screens[4]);
            Assert.Contains("Email : mechanic@garage.example", screens[5]);
        }
    }
}
