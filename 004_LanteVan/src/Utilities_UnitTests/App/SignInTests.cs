/*
 * Signs in and out through the home page's menu and buttons and reads the three tabs as the phone
 * shows them. Most checks look at screen text. The folder test also checks the server's store, and
 * the suspension test changes the store's establishment before the phone opens. Menu is the shared
 * step that opens the home menu and taps one of its entries.
 */
using System.Linq;
using System.Threading.Tasks;
using LanteVan.Host;
using Utilities.Services;
using Xunit;
using static Utilities_UnitTests.App.Harness;

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// Signing in and out from the home page, and what the three tabs show once signed in, on the real App, on
    /// the host's phone against the local server.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public async Task SignInFromTheMenuFillsTheThreeTabsAndSignOutEmptiesThem()
        {
            await Start();
            using var phone = Phone();

            // Signing in lands on the searches tab, which lists the seed's saved searches.
            Menu(phone, "Se connecter");
            var screen = Wait(phone, "Recherches sauvegardées");
            Assert.Contains("Cuisiniers en Bretagne", screen);
            Assert.Contains("Comptables anglophones", screen);
            screen = phone.Do("tap " + Before(screen, "Sélection"));
            screen = Wait(phone, "Mes dossiers");
            // Favourites and their count of 3 are on consecutive lines, next to the seed's other
            // folders.
            Assert.Contains("Favoris\n  3", screen);
            Assert.Contains("Développeurs Rennes", screen);
            Assert.Contains("Saison été", screen);
            phone.Do("tap " + Before(screen, "Propositions"));
            screen = Wait(phone, "N°152KRBE");
            // This offer has no status line after its number, unlike the suspended and cancelled
            // ones checked below.
            Assert.Contains("Développeur / Développeuse web H/F\n  N°152KRBA\n", screen);
            Assert.Contains("N°152KRBC\n  |\n  Suspendue", screen);
            Assert.Contains("N°152KRBE\n  |\n  Annulée", screen);

            // After signing out, each tab shows its signed-out hint instead of the account's data.
            Menu(phone, "Se déconnecter");
            screen = Wait(phone, "Retrouvez ici vos propositions envoyées");
            phone.Do("tap " + Before(screen, "Sélection"));
            screen = phone.Do("tap " + Before(Wait(phone, "Connectez-vous pour retrouver vos dossiers"), "Recherches"));
            // The searches tab offers "Se connecter" again and no longer lists the saved searches.
            Assert.DoesNotContain("Cuisiniers en Bretagne", Wait(phone, "button: Se connecter"));
        }

        [Fact]
        public async Task FolderIsCreatedFromTheSelectionTabButNotWithoutAName()
        {
            var server = await Start();
            using var phone = SignedIn();

            phone.Do("tap " + After(phone.Screen(), "Créer\n"));
            var popup = Wait(phone, "entry: (Nom du dossier)");
            // Creating a folder with an empty name raises an alert and no folder is made. The name
            // is then typed into the same popup.
            phone.Do("tap " + Number(popup, "button: Créer"));
            Wait(phone, "Le nom du dossier est obligatoire");
            phone.Do("answer Ok");
            phone.Do("type " + Number(popup, "entry: (Nom du dossier)") + " Test");
            phone.Do("tap " + Number(popup, "button: Créer"));
            // The new folder shows with a count of 0, and the server's store holds exactly one
            // folder of that name.
            Wait(phone, "  Test\n  0\n");
            Assert.Single(server.Store.Data.Dossiers, d => d.Libelle == "Test");
        }

        [Fact]
        public async Task SuspendedEstablishmentIsSignedInButNotCertified()
        {
            var server = await Start();
            // A suspension code of "O" on the establishment is set before the phone opens, so the
            // sign-in below sees it.
            server.Store.Data.Recruteur.Etablissement["codeSuspension"] = "O";
            using var phone = Phone();

            phone.Do("tap " + Number(phone.Screen(), "button: Se connecter"));
            Wait(phone, "-- alert: Compte non certifié");
            phone.Do("answer " + UtilitiesServicesLocator.ConfigurationService.GetWording("NotCertifiedPopUpWarningOkButton"));
            // After the alert is answered, the saved-searches tab still shows, so the user stays
            // signed in.
            Wait(phone, "Recherches sauvegardées");
        }

        // Opens the home page's menu and taps one of its entries.
        static void Menu(Phone phone, string entry)
        {
            // The menu icon is tapped once it shows. Its entries are then found on the screen
            // returned by that tap, as buttons over their text.
            var screen = phone.Do("tap " + Number(Wait(phone, "white_dots_menu"), "image button: white_dots_menu"));
            phone.Do("tap " + Number(screen, "button over \"" + entry + "\""));
        }
    }
}
