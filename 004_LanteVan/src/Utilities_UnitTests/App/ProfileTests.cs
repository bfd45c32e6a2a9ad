/*
 * Signs in as the seeded recruiter and walks the profile screens of the real App: the results
 * carousel, stars, folders with their filters, renaming and deleting a folder, the CV document,
 * reports, and promoted profiles. Each step acts on a numbered screen line found by the harness's
 * Number, Before or After. Each step then waits with Wait, which polls ten times a second for
 * about ten seconds before it throws. The tests check both the screen text and the server's store.
 * The helpers at the end read item lists, states and starred titles out of the screen text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanteVan.Host;
using Xunit;
using static Utilities_UnitTests.App.Harness;

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// The profile detail, the folders and the promoted profiles on the real App, on the host's phone against
    /// the local server, signed in from the Sélection tab.
    /// </summary>
    public class ProfileTests
    {
        [Fact]
        public async Task ProfileFromResultsIsSwipedStarredAndFiledIntoAFolderAndANewFolder()
        {
            var server = await Start();
            using var phone = SignedIn();

            var screen = Results(phone);
            phone.Do("tap " + Before(screen, "Développeuse web"));
            // Développeuse web is the fifth of the 14 results, so its detail opens at carousel
            // 5/14. A left swipe moves to the sixth, Serveuse.
            screen = Wait(phone, "carousel 5/14");
            Assert.Contains("Développeuse web", screen);
            screen = phone.Do("swipe " + Number(screen, "carousel 5/14") + " left");
            Assert.Contains("carousel 6/14", screen);
            Assert.Contains("Serveuse", screen);

            phone.Do("tap " + Number(screen, "image button: starwhite"));
            // Starring turns the white star full; the folder button then opens the filing sheet.
            phone.Do("tap " + Number(Wait(phone, "image button: starfullwhite"), "image button: foldercompletewhite"));
            phone.Do("tap " + Before(Wait(phone, "Classer"), "Classer"));
            phone.Do("tap " + Before(Wait(phone, "Comptabilité"), "Comptabilité"));
            // After the profile is filed into Comptabilité, the sheet is opened again to create a
            // new folder, which also receives the profile.
            phone.Do("tap " + Before(Wait(phone, "Classer"), "Classer"));
            phone.Do("tap " + Before(Wait(phone, "+ Nouveau dossier"), "+ Nouveau dossier"));
            screen = Wait(phone, "entry: (Nom du dossier)");
            phone.Do("type " + Number(screen, "entry: (Nom du dossier)") + " Candidats test");
            phone.Do("tap " + Number(phone.Screen(), "button: Créer"));
            screen = Wait(phone, "Candidats test");
            Assert.Contains("carousel 6/14", screen);
            Assert.Contains("Comptabilité", screen);
            // The store must hold exactly one folder with the typed name.
            Assert.Single(server.Store.Data.Dossiers, d => d.Libelle == "Candidats test");

            // Back returns to the results, where Serveuse now shows a yellow star.
            Assert.Contains("Serveuse", Starred(phone.Do("back")));
            phone.Do("back");
            // The inner back returns the screen on which the Sélection tab is found.
            phone.Do("tap " + Before(phone.Do("back"), "Sélection"));
            screen = Wait(phone, "Candidats test");
            // The seed's stars plus Serveuse make 4; the unstar test below expects 2 after it
            // removes one.
            Assert.Matches(@"Favoris\s+4", screen);
            phone.Do("tap " + Before(screen, "Candidats test"));
            Assert.Contains("Serveuse", Wait(phone, "1 profils"));
        }

        [Fact]
        public async Task FolderIsFilteredByEmailItsProfileRemovedAndTheFolderRenamedAndDeleted()
        {
            var server = await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            var screen = phone.Do("tap " + Number(Wait(phone, "button: E-mail"), "button: E-mail"));
            Assert.Equal(2, Items(screen));
            // Picks the second of the two filtered items. The carousel then holds only those two,
            // hence 2/2.
            phone.Do("tap " + Regex.Matches(screen, @"^\[(\d+)\] item$", RegexOptions.Multiline)[1].Groups[1].Value);
            screen = Wait(phone, "carousel 2/2");
            Assert.Contains("Développeur web full-stack", screen);
            phone.Do("tap " + Number(screen, "image button: foldercompletewhite"));
            // After gives the first numbered line from the folder's name onward, which is the
            // folder the profile is already in, so tapping it asks to remove the profile.
            phone.Do("tap " + After(Wait(phone, "Classer"), "Développeurs Rennes"));
            Wait(phone, "-- alert: Retirer du dossier");
            phone.Do("answer Ok");
            Assert.Contains("Développeuse web", Wait(phone, "carousel 1/1"));
            Assert.Equal(1, Items(phone.Do("back")));
            phone.Do("back");
            // 302 is this folder's id in the store, as the deletion check below shows. Removing
            // the profile took the folder from three profiles to two.
            Assert.Equal(2, server.Store.Data.ElementsDossier.Count(e => e.IdDossier == 302));

            // The folder row shows its count on the line below its name, so this waits until the
            // list shows 2.
            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes\n  2"), "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "2 profils"), "image button: selection_files_edit"));
            phone.Do("answer Renommer");
            screen = Wait(phone, "Renommer le dossier");
            // The rename entry shows the current name in quotes, and the new name is typed into
            // it.
            phone.Do("type " + Number(screen, "entry: \"Développeurs Rennes\"") + " Devs C# Rennes");
            phone.Do("tap " + Number(phone.Screen(), "button: Renommer"));
            Wait(phone, "Devs C# Rennes");
            Assert.Contains(server.Store.Data.Dossiers, d => d.Libelle == "Devs C# Rennes");

            phone.Do("tap " + Number(phone.Screen(), "image button: selection_files_edit"));
            // Deletion goes through the action sheet first and then the OUI confirmation alert.
            phone.Do("answer Supprimer");
            Wait(phone, "-- alert: Supprimer le dossier");
            phone.Do("answer OUI");
            Wait(phone, "Dossier supprimé");
            Assert.DoesNotContain(server.Store.Data.Dossiers, d => d.IdDossier == 302);
        }

        [Fact]
        public async Task ProfileDocumentOpensInThePdfPage()
        {
            await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "item"));
            // The document is the numbered line right after the CV icon.
            phone.Do("tap " + After(Wait(phone, "image: iconCV"), "image: iconCV"));
            Assert.Matches(@"Document PDF : \d+ page", Wait(phone, "Document PDF"));
        }

        [Fact]
        public async Task ReportWithoutAReasonShowsTheAlertAndWithOneReportsTheProfile()
        {
            var server = await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "item"));
            phone.Do("tap " + Number(Wait(phone, "button: Signaler ce profil"), "button: Signaler ce profil"));
            var screen = Wait(phone, "Votre signalement sera examiné");
            phone.Do("tap " + Number(screen, "button: Envoyer"));
            Wait(phone, "-- alert: Motif manquant");
            screen = phone.Do("answer Ok");
            // A report without a reason stops in the App, so the store holds no report.
            Assert.Empty(server.Store.Data.Signalements);

            // The screen returned by the answer still shows the report form, so the reason
            // picker's number is read from it.
            screen = phone.Do("tap " + Number(screen, "Choisissez un motif"));
            phone.Do("tap " + Number(screen, "Faux profil"));
            Assert.Contains("Merci, votre signalement a été envoyé.", phone.Do("tap " + Number(phone.Screen(), "button: Envoyer")));
            Assert.Equal("Faux profil", Assert.Single(server.Store.Data.Signalements).Motif);
        }

        [Fact]
        public async Task PromotedProfileIsRejectedWithAReasonAndMovesDownTheList()
        {
            var server = await Start();
            using var phone = SignedIn();

            var screen = Promotions(phone);
            // States reads the first line under each item and Titles the second. The list starts
            // with three entries to treat.
            Assert.Equal(new[] { "A TRAITER", "A TRAITER", "A TRAITER", "RETENU", "NON RETENU" }, States(screen));
            // Number returns the first match, so this opens the first item, Conducteur poids
            // lourd, following the order checked in the next test.
            phone.Do("tap " + Number(screen, "item"));
            phone.Do("tap " + Number(Wait(phone, "button: Rejeter"), "button: Rejeter"));
            screen = phone.Do("tap " + Number(Wait(phone, "Indiquez le motif du refus"), "Choisir un motif de refus"));
            phone.Do("tap " + Number(screen, "L'expérience est insuffisante"));
            phone.Do("tap " + Number(phone.Screen(), "button: Envoyer"));
            Wait(phone, "Non retenu");
            Assert.Equal("NON_RETENUE", server.Store.Data.Promotions.Single(p => p.IdRci == 1010).Etat);

            screen = phone.Do("back");
            // Once rejected, it leaves the top and becomes the first of the two NON RETENU
            // entries, ahead of the one rejected before.
            Assert.Equal(new[] { "A TRAITER", "A TRAITER", "RETENU", "NON RETENU", "NON RETENU" }, States(screen));
            Assert.Equal(new[] { "Aide-soignant", "Électricien du bâtiment", "Infirmière diplômée d'État", "Conducteur poids lourd", "Vendeuse en prêt-à-porter" }, Titles(screen));
        }

        // Promoted profiles: to discover, kept, retained, then rejected; the newest first within a state.
        [Fact]
        public async Task PromotedProfilesRetainedOrKeptTakeTheirPlaceByStateThenDate()
        {
            await Start();
            using var phone = SignedIn();

            var screen = Promotions(phone);
            Assert.Equal(new[] { "Conducteur poids lourd", "Aide-soignant", "Électricien du bâtiment", "Infirmière diplômée d'État", "Vendeuse en prêt-à-porter" }, Titles(screen));
            phone.Do("tap " + Before(screen, "Électricien du bâtiment"));
            // Électricien du bâtiment, third in the list, is retained.
            phone.Do("tap " + Number(Wait(phone, "button: Retenir"), "button: Retenir"));
            Wait(phone, "Retenu");
            // Back returns to the list, whose first item is still Conducteur poids lourd; keeping
            // it shows Prolongé.
            phone.Do("tap " + Number(phone.Do("back"), "item"));
            phone.Do("tap " + Number(Wait(phone, "button: Conserver"), "button: Conserver"));
            Wait(phone, "Prolongé");
            screen = phone.Do("back");
            // Kept, Conducteur stays to treat but drops behind Aide-soignant. Retained,
            // Électricien joins the RETENU group ahead of Infirmière.
            Assert.Equal(new[] { "Aide-soignant", "Conducteur poids lourd", "Électricien du bâtiment", "Infirmière diplômée d'État", "Vendeuse en prêt-à-porter" }, Titles(screen));
            Assert.Equal(new[] { "A TRAITER", "A TRAITER", "RETENU", "RETENU", "NON RETENU" }, States(screen));
        }

        // A profile's star and folder marks: unstarred and taken out of its only folder, the lists show it.
        [Fact]
        public async Task ProfileUnstarredAndTakenOutOfItsFolderLosesItsMarks()
        {
            var server = await Start();
            using var phone = SignedIn();

            var screen = Results(phone);
            // Starred reads the title two lines above each yellow star, in screen order.
            Assert.Equal(new[] { "Cuisinier de saison", "Développeur web full-stack", "Comptable générale" }, Starred(screen));
            phone.Do("tap " + Before(screen, "Cuisinier de saison"));
            phone.Do("tap " + Number(Wait(phone, "carousel 2/14"), "image button: foldercompletewhite"));
            // Saison été is the profile's folder, so the line after its name asks to remove it.
            // The folder icon then turns plain white.
            phone.Do("tap " + After(Wait(phone, "Classer"), "Saison été"));
            Wait(phone, "-- alert: Retirer du dossier");
            phone.Do("answer Ok");
            phone.Do("tap " + Number(Wait(phone, "image button: folderwhite"), "image button: starfullwhite"));
            Wait(phone, "image button: starwhite");
            Assert.Equal(new[] { "Développeur web full-stack", "Comptable générale" }, Starred(phone.Do("back")));
            Assert.DoesNotContain(server.Store.Data.ElementsDossier, e => e.IdRci == 1007);

            phone.Do("back");
            phone.Do("tap " + Before(phone.Do("back"), "Sélection"));
            // The Sélection tab must show 2 favourites, and further down Saison été with 1
            // profile.
            Assert.Matches(@"Favoris\s+2(.*\n)*.*Saison été\s+1", Wait(phone, "Mes dossiers"));
        }

        [Fact]
        public async Task FolderFiltersKeepTheProfilesWithAnEmailAPhoneOrBoth()
        {
            var server = await Start();
            using var phone = SignedIn();

            // A folder deleted elsewhere since the tab was shown does not open.
            server.Store.Data.Dossiers.RemoveAll(d => d.Libelle == "Comptabilité");
            // The tap leaves the tab on Mes dossiers instead of opening the deleted folder.
            Assert.Contains("Mes dossiers", phone.Do("tap " + Before(Wait(phone, "Comptabilité"), "Comptabilité")));

            phone.Do("tap " + Before(Wait(phone, "Saison été"), "Saison été"));
            var screen = Wait(phone, "button: E-mail");
            // Filter taps a button on the last screen, keeps the new screen for the next tap, and
            // counts its items.
            int Filter(string button) => Items(screen = phone.Do("tap " + Number(screen, "button: " + button)));
            // Four taps in a row on the two filter buttons must give 2, 1, 1 and 2 profiles.
            Assert.Equal(new[] { 2, 1, 1, 2 }, new[] { "E-mail", "Téléphone", "E-mail", "Téléphone" }.Select(Filter));
        }

        // The results of an empty search, the newest profile first.
        static string Results(Phone phone)
        {
            phone.Do("tap " + Before(phone.Screen(), "RECRUTEZ"));
            phone.Do("tap " + Number(Wait(phone, "button: Rechercher"), "button: Rechercher"));
            // The count and the word résultats are on two lines.
            return Wait(phone, "14\nrésultats");
        }

        static string Promotions(Phone phone)
        {
            phone.Do("tap " + Before(Wait(phone, "Profils proposés"), "Profils proposés"));
            // Waits for a numbered item, so the list has loaded.
            return Wait(phone, "] item");
        }

        /// <summary>
        /// Counts only lines that are exactly a number followed by item, at the start of the line
        /// with no indent.
        /// </summary>
        static int Items(string screen) => Regex.Matches(screen, @"^\[\d+\] item$", RegexOptions.Multiline).Count;

        static string[] States(string screen) =>
            Regex.Matches(screen, @"^\[\d+\] item\n  (.+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        static string[] Titles(string screen) =>
            Regex.Matches(screen, @"^\[\d+\] item\n  .+\n  (.+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// Matches an indented title, then any line, then an indented yellow star button.
        /// </summary>
        static string[] Starred(string screen) =>
            Regex.Matches(screen, @"^  (.+)\n.*\n  \[\d+\] image button: staryellow$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
    }
}
