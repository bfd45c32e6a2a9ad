using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanteVan.Host;
using LanteVan.Server;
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
        public async Task ProfileIsSwipedStarredAndFiledIntoAFolderAndANewFolder()
        {
            var server = await Start();
            using var phone = SignedIn();

            var screen = Wait(phone, "Développeurs Rennes");
            Assert.Matches(@"Favoris\s+3", screen);
            phone.Do("tap " + Before(screen, "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "item"));
            screen = Wait(phone, "carousel 1/3");
            Assert.Contains("Développeuse web", screen);
            screen = phone.Do("swipe " + Number(screen, "carousel 1/3") + " left");
            Assert.Contains("carousel 2/3", screen);
            Assert.Contains("Développeur web junior", screen);

            phone.Do("tap " + Number(screen, "image button: starwhite"));
            screen = Wait(phone, "image button: starfullwhite");
            phone.Do("tap " + Number(screen, "image button: foldercompletewhite"));
            screen = Wait(phone, "Classer");
            phone.Do("tap " + Before(screen, "Classer"));
            phone.Do("tap " + Before(Wait(phone, "Saison été"), "Saison été"));
            screen = Wait(phone, "Saison été");
            Assert.Contains("carousel 2/3", screen);

            phone.Do("tap " + Before(screen, "Classer"));
            phone.Do("tap " + Before(Wait(phone, "+ Nouveau dossier"), "+ Nouveau dossier"));
            screen = Wait(phone, "entry: (Nom du dossier)");
            phone.Do("type " + Number(screen, "entry: (Nom du dossier)") + " Candidats test");
            phone.Do("tap " + Number(phone.Screen(), "button: Créer"));
            screen = Wait(phone, "Candidats test");
            Assert.Contains("Saison été", screen);
            Assert.Single(server.Store.Data.Dossiers, d => d.Libelle == "Candidats test");

            phone.Do("tap " + Number(screen, "image button: default_header_back"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "image button: default_header_back"));
            phone.Do("tap " + Before(Wait(phone, "RECRUTEZ"), "Sélection"));
            screen = Wait(phone, "Candidats test");
            Assert.Matches(@"Favoris\s+4", screen);
            phone.Do("tap " + Before(screen, "Candidats test"));
            screen = Wait(phone, "1 profils");
            Assert.Contains("Développeur web junior", screen);
        }

        [Fact]
        public async Task FolderIsEmptiedOfAProfileFilteredRenamedAndDeleted()
        {
            var server = await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "item"));
            var screen = Wait(phone, "carousel 1/3");
            phone.Do("tap " + Number(screen, "image button: foldercompletewhite"));
            phone.Do("tap " + After(Wait(phone, "Classer"), "Développeurs Rennes"));
            Wait(phone, "-- alert: Retirer du dossier");
            phone.Do("answer Ok");
            screen = Wait(phone, "carousel 1/2");
            Assert.Contains("Développeur web junior", screen);
            var folder = server.Store.Data.Dossiers.Single(d => d.Libelle == "Développeurs Rennes").IdDossier;
            Assert.Equal(2, server.Store.Data.ElementsDossier.Count(e => e.IdDossier == folder));
            phone.Do("tap " + Number(screen, "image button: default_header_back"));

            screen = Wait(phone, "button: E-mail");
            Assert.Equal(2, Items(screen));
            screen = phone.Do("tap " + Number(screen, "button: E-mail"));
            Assert.Equal(1, Items(screen));
            screen = phone.Do("tap " + Number(screen, "button: Téléphone"));
            Assert.Equal(1, Items(screen));
            screen = phone.Do("tap " + Number(screen, "button: E-mail"));
            Assert.Equal(2, Items(phone.Do("tap " + Number(screen, "button: Téléphone"))));

            phone.Do("tap " + Number(phone.Screen(), "image button: selection_files_edit"));
            phone.Do("answer Renommer");
            screen = Wait(phone, "Renommer le dossier");
            phone.Do("type " + Number(screen, "entry: \"Développeurs Rennes\"") + " Devs Rennes");
            phone.Do("tap " + Number(phone.Screen(), "button: Renommer"));
            Wait(phone, "Devs Rennes");
            Assert.Contains(server.Store.Data.Dossiers, d => d.Libelle == "Devs Rennes");

            phone.Do("tap " + Number(phone.Screen(), "image button: selection_files_edit"));
            phone.Do("answer Supprimer");
            Wait(phone, "-- alert: Supprimer le dossier");
            phone.Do("answer OUI");
            screen = Wait(phone, "RECRUTEZ");
            Assert.DoesNotContain(server.Store.Data.Dossiers, d => d.Libelle == "Devs Rennes");
        }

        [Fact]
        public async Task ProfileDocumentOpensInThePdfPage()
        {
            await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "item"));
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
            Assert.Empty(server.Store.Data.Signalements);

            screen = phone.Do("tap " + Number(screen, "Choisissez un motif"));
            phone.Do("tap " + Number(screen, "Faux profil"));
            phone.Do("tap " + Number(phone.Screen(), "button: Envoyer"));
            Wait(phone, "Votre signalement sera examiné", shown: false);
            for (var i = 0; i < 50 && server.Store.Data.Signalements.Count == 0; i++)
                await Task.Delay(100);
            Assert.Equal("Faux profil", Assert.Single(server.Store.Data.Signalements).Motif);
        }

        [Fact]
        public async Task PromotedProfileIsRejectedWithAReasonAndMovesDownTheList()
        {
            var server = await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Profils proposés"), "Profils proposés"));
            var screen = Wait(phone, "] item");
            var first = Titles(screen).First();
            Assert.Equal(new[] { "A TRAITER", "A TRAITER", "A TRAITER", "RETENU", "NON RETENU" }, States(screen));

            phone.Do("tap " + Number(screen, "item"));
            phone.Do("tap " + Number(Wait(phone, "button: Rejeter"), "button: Rejeter"));
            screen = Wait(phone, "Indiquez le motif du refus");
            screen = phone.Do("tap " + Number(screen, "Choisir un motif de refus"));
            phone.Do("tap " + Number(screen, "L'expérience est insuffisante"));
            phone.Do("tap " + Number(phone.Screen(), "button: Envoyer"));
            Wait(phone, "Non retenu");
            Assert.Equal(2, server.Store.Data.Promotions.Count(p => p.Etat == "NON_RETENUE"));

            screen = phone.Do("tap " + Number(phone.Screen(), "image button: default_header_back"));
            Assert.Equal(new[] { "A TRAITER", "A TRAITER", "RETENU", "NON RETENU", "NON RETENU" }, States(screen));
            Assert.NotEqual(first, Titles(screen).First());
            Assert.Contains(first, Titles(screen).Skip(3));
        }

        static int Items(string screen) => Regex.Matches(screen, @"^\[\d+\] item$", RegexOptions.Multiline).Count;

        static string[] States(string screen) =>
            Regex.Matches(screen, @"^\[\d+\] item\n  (.+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        static string[] Titles(string screen) =>
            Regex.Matches(screen, @"^\[\d+\] item\n  .+\n  (.+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
    }
}
