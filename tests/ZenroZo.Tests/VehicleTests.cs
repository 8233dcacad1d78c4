using System;
using System.Linq;
using SQLite;
using Xunit;
using ZenroZo.Model;

namespace ZenroZo.Tests
{
    [Collection("phone")]
    public class VehicleTests
    {
        /// <summary>
        /// Taps the main page card that starts the vehicle choice.
        /// </summary>
        private const string VehicleCard = "tap Selecione o veículo a que mais se pareça com seu veículo";

        private static string Last(string output) => Phone.Screens(output).Last();

        /// <summary>
        /// Dropping \r lets the split on \n work with either line ending; only the list-row lines
        /// are kept.
        /// </summary>
        private static string[] Rows(string screen) => screen.Replace("\r", "").Split('\n').Where(l => l.StartsWith("* ")).ToArray();

        [Fact]
        public void PickingAVehicleListsMakesYearsModelsAndEnginesEachFilteredBySearch()
        {
            // Screens: 1 is all makes, 2 is "yo" (Toyota only), 3 is "zzz" (nothing), 4 is a
            // cleared box (all three again). 5 is Toyota's years, 6 is "19" (2019). 8 is 2020's
            // models, and 9 is "HIL", matching Hilux despite the case. 11 is the Corolla engines,
            // and 12 is "1.8". Screens 7 and 10 only clear a box and go unchecked.
            var screens = Phone.Screens(new Phone().Consented().Run(VehicleCard, "type Marca = yo", "type Marca = zzz", "type Marca =",
                "tap Toyota", "type Ano = 19", "type Ano =", "tap 2020", "type Modelo = HIL", "type Modelo =", "tap Corolla", "type Motor de pesquisa = 1.8"));

            Assert.Equal(new[] { "* Ford", "* Toyota", "* Volkswagen" }, Rows(screens[1]));
            Assert.Equal(new[] { "* Toyota" }, Rows(screens[2]));
            Assert.Empty(Rows(screens[3]));
            Assert.Equal(3, Rows(screens[4]).Length);
            Assert.Equal(new[] { "* 2020", "* 2019" }, Rows(screens[5]));
            Assert.Equal(new[] { "* 2019" }, Rows(screens[6]));
            Assert.Equal(new[] { "* Corolla", "* Hilux" }, Rows(screens[8]));
            Assert.Equal(new[] { "* Hilux" }, Rows(screens[9]));
            Assert.Equal(new[] { "* 1.6 VVT-i [E210] (EUDM) - 132HP", "* 1.8i [E210] (USDM) - 139HP", "* 2.0i [E210] (USDM) - 169HP" }, Rows(screens[11]));
            Assert.Equal(new[] { "* 1.8i [E210] (USDM) - 139HP" }, Rows(screens[12]));
        }

        [Fact]
        public void VehicleInformationShowsWheelDataWithTorqueInNmAndFtLb()
        {
            var phone = new Phone().Consented();
            // The same phone runs twice, picking two vehicles whose torque is printed as a range
            // and as a single value.
            var range = Last(phone.Run(VehicleCard, "tap Toyota", "tap 2020", "tap Corolla", "tap 1.6 VVT-i [E210] (EUDM) - 132HP"));
            var single = Last(phone.Run(VehicleCard, "tap Volkswagen", "tap 2020", "tap Golf", "tap 2.0 TSI [VIII] (EUDM) - 242HP"));

            Assert.StartsWith("== VehicleInfoPage: Vehicle Information", range);
            // Each expected value must end its line. "M12 mm x  1.5mm" keeps the two spaces the
            // page prints.
            foreach (var text in new[] { "Toyota", "Corolla", "2020", "1.6 VVT-i [E210] (EUDM)", "5x114.3", "60.1", "M12 mm x  1.5mm", "nut", "[CONFIRM]" })
                Assert.Contains(text + "\n", range.Replace("\r", ""));
            // Each Nm figure is paired with its ft-lb value: 110 Nm gives 81, 130 gives 96 and 120
            // gives 89, matching 1 Nm ≈ 0.738 ft-lb rounded to whole numbers.
            Assert.Contains("110  / 81'ft-lb -  130 Nm / 96'ft-lb", range);
            Assert.Contains("120 Nm / 89 'ft-lb", single);
            Assert.DoesNotContain("Sorry.", range);
        }

        [Fact]
        public void VehicleWithoutBoltPatternOrHubSaysSorryAndOffersNoConfirm()
        {
            var phone = new Phone().Consented();
            // Three routes are expected to reach the same sorry screen. Two are Ka engines picked
            // from the lists, and the third is a favourite written straight into the database and
            // opened from Favoritos.
            var info = Last(phone.Run(VehicleCard, "tap Ford", "tap 2018", "tap Ka", "tap 1.2 [Mk3] (EUDM) - 69HP"));
            var nullPattern = Last(phone.Run(VehicleCard, "tap Ford", "tap 2018", "tap Ka", "tap 1.5 [Mk3] (EUDM) - 74HP"));
            using (var db = new SQLiteConnection(phone.Database))
                db.Insert(new Favorite { fav_Make = "Ford", fav_Year = 2018, fav_Model = "Ka", fav_Engine = "1.0 [Mk3] (EUDM)",
                                         fav_MakeSlug = "ford", fav_YearSlug = 2018, fav_ModelSlug = "ka", fav_EngineSlug = "1.0" });
            var unlisted = Last(phone.Run("tap Favoritos", "tap Ka"));

            foreach (var screen in new[] { info, nullPattern, unlisted })
            {
                Assert.Contains("Sorry. We were not able to provide the Hub/Bolt Pattern at this time.", screen);
                Assert.DoesNotContain("[CONFIRM]", screen);
                // Each of the three screens must show the sorry message and "---", and no CONFIRM
                // button.
                Assert.Contains("---", screen);
            }
        }

        [Fact]
        public void EachPageThatAsksTheApiSaysSoWhenTheRequestFailsAndStaysUsable()
        {
            var api = Environment.GetEnvironmentVariable("WHEEL_SIZE_API_URL");
            Action failing = () => Environment.SetEnvironmentVariable("WHEEL_SIZE_API_URL", api.Replace("/v1/", "/v0/"));
            Action working = () => Environment.SetEnvironmentVariable("WHEEL_SIZE_API_URL", api);
            var phone = new Phone().Consented();
            try
            {
                // Each failing step is followed by "Ok" for the alert. Then a search is typed to
                // show the page still works, the URL is restored, and back plus the same tap moves
                // one level further on.
                var output = phone.Run(failing, VehicleCard, "Ok", "type Marca = yo", working, "back", VehicleCard,
                    failing, "tap Toyota", "Ok", "type Ano = 19", working, "back", "tap Toyota",
                    failing, "tap 2020", "Ok", "type Modelo = co", working, "back", "tap 2020",
                    failing, "tap Corolla", "Ok", "type Motor de pesquisa = 1.8", working, "back", "tap Corolla",
                    failing, "tap 1.8i [E210] (USDM) - 139HP", "Ok", "tap CONFIRM", Phone.Navigate("SelectTirePage"), "Ok", "type Tamanho pneu = 225");

                // Six Network alerts are expected: the vehicle card, Toyota, 2020, Corolla, the
                // engine, and the tyre page. Splitting on the alert text gives one more piece than
                // there are alerts.
                Assert.Equal(6, output.Split("[alert] Network: ").Length - 1);
                Assert.DoesNotContain("[error]", output);
                Assert.Contains(Phone.Screens(output), s => s.StartsWith("== ToolsInfoPage"));
                Assert.StartsWith("== SelectTirePage", Last(output));
            }
            finally
            {
                // The variable is process-wide, so it is restored even when an assertion fails,
                // for the tests that run after this one.
                working();
            }
        }

        [Fact]
        public void FooterHomeAsksFirstAndAboutAndFavoritesOpenTheirPages()
        {
            // Answering "No" differs from the accept button "Yes", so the alert returns false and
            // the year page stays (screen 3). About is screen 4, Conta opens favourites as screen
            // 6, and "Yes" returns to the main page as screen 8.
            var output = new Phone().Consented().Run(VehicleCard, "tap Toyota", "tap Página Inicial", "No", "tap About", "back",
                "tap Conta", "back", "tap Página Inicial", "Yes");
            var screens = Phone.Screens(output);

            Assert.Contains("[alert] Information: Return to home screen ? [Yes] [No]", output);
            Assert.StartsWith("== SelectYearPage", screens[3]);
            Assert.StartsWith("== AboutPage", screens[4]);
            Assert.StartsWith("== FavoritePage", screens[6]);
            Assert.StartsWith("== MainPage", screens[8]);
        }

        [Fact]
        public void TyrePageListsTheVehiclesTyresFiltersThemAndOpensTheVehicle()
        {
            // Screens: 5 is the vehicle page. 6 is the tyre page with both tyre rows, 7 keeps only
            // the row containing "235", and 8 is the vehicle opened from that row.
            var screens = Phone.Screens(new Phone().Consented().Run(VehicleCard, "tap Volkswagen", "tap 2020", "tap Golf", "tap 2.0 TSI [VIII] (EUDM) - 242HP",
                Phone.Navigate("SelectTirePage"), "type Tamanho pneu = 235", "tap F: 225/40R18 92 Y R: 235/40R18 95 Y"));

            Assert.Equal(new[] { "* 225/45R17 94 W", "* F: 225/40R18 92 Y R: 235/40R18 95 Y" }, Rows(screens[6]));
            Assert.Equal(new[] { "* F: 225/40R18 92 Y R: 235/40R18 95 Y" }, Rows(screens[7]));
            Assert.StartsWith("== VehicleInfoPage", screens[8]);
            Assert.Contains("5x112", screens[8]);
        }

        [Fact]
        public void StarSavesAndRemovesAFavoriteThatOpensItsVehicle()
        {
            var phone = new Phone().Consented();
            // Screens: 5 is the vehicle page, 6 is after the star fills, 7 is the main page after
            // "Yes", 8 is the favourites list, and 9 is the favourite reopened. A row's text joins
            // all its shown texts with spaces, and "\\" is one backslash in C#.
            var saved = Phone.Screens(phone.Run(VehicleCard, "tap Ford", "tap 2018", "tap Fiesta", "tap 1.0 EcoBoost [Mk7] (EUDM) - 99HP",
                "tap star_amarelo.png", "tap Página Inicial", "Yes", "tap Favoritos", "tap Fiesta"));

            Assert.Contains("[image: fullstar_amarelo.png]", saved[6]);
            Assert.Contains("* Make Ford Model Year 2018 Car Model Fiesta Engine\\Trim Level 1.0 EcoBoost [Mk7] (EUDM)", saved[8]);
            Assert.StartsWith("== VehicleInfoPage", saved[9]);
            Assert.Contains("[image: fullstar_amarelo.png]", saved[9]);
            Assert.Contains("4x100", saved[9]);

            // Screens: 1 is favourites, 2 is the vehicle, 3 is after unstarring (the empty star),
            // then two backs, and the last screen is favourites with no rows.
            var removed = Phone.Screens(phone.Run("tap Favoritos", "tap Fiesta", "tap fullstar_amarelo.png", "back", "back", "tap Favoritos"));
            Assert.Contains("[image: star_amarelo.png]", removed[3]);
            Assert.Empty(Rows(removed.Last()));
        }

        [Fact]
        public void ConfirmListsTheAdaptersForTheBoltPatternAndShowsTheirDetails()
        {
            var phone = new Phone().Consented();
            // The tap matches the adapter's own label inside its row. Row texts also include the
            // image name and the EXPAND button text, because a row joins every shown text in it.
            var screens = Phone.Screens(phone.Run(VehicleCard, "tap Toyota", "tap 2020", "tap Corolla", "tap 1.8i [E210] (USDM) - 139HP",
                "tap CONFIRM", "tap Hub adapter 5x114.3 bore 67.1"));
            // A Hilux engine whose pattern has no adapter still leads to the adapter page, but the
            // page lists no rows.
            var none = Last(phone.Run(VehicleCard, "tap Toyota", "tap 2020", "tap Hilux", "tap 2.8 D-4D [AN120] (JDM) - 201HP", "tap CONFIRM"));

            Assert.Equal(new[] { "* Hub adapter 5x114.3 bore 64.1 PN: 5114-301 Ad5114301.png EXPAND", "* Hub adapter 5x114.3 bore 67.1 PN: 5114-302 Ad5114302.png EXPAND" }, Rows(screens[6]));
            var detail = screens[7].Replace("\r", "");
            Assert.StartsWith("== ToolInfoDetailPage: Adapter Details", detail);
            foreach (var text in new[] { "Part Number\n5114-302", "Revision\n1", "Adapter Color\nRed", "Pattern Number\n511", "Quantity Studs\n5",
                                         "Bolt Circle Diameter mm\n114.3", "BCD Common Name\n5 x 4.5\"", "Bore Diameter\n67.1", "Bore Depth\n20" })
                Assert.Contains(text + "\n", detail);
            Assert.StartsWith("== ToolsInfoPage", none);
            Assert.Empty(Rows(none));
        }
    }
}
