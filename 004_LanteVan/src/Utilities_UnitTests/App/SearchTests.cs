/*
 * Drives the real App's profile search through text commands sent to a phone ("tap", "type",
 * "answer"), whose targets are picked out of the screen's text with the harness's Number, Before
 * and After. Each step waits for some text before it acts. Assertions check the screen text, or
 * the view model's search parameters in one test. Each test awaits Start before it opens its
 * phone, so the server is ready first; the paging test also changes the server's seed profiles in
 * between. Form is the shared path from home to a filled search form, and Back leaves the current
 * screen.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanteVan.Host;
using LanteVan.Server;
using LanteVan.Views.SearchQueryPage;
using Utilities.Services;
using Xamarin.Forms;
using Xunit;
using static Utilities_UnitTests.App.Harness;

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// The profile search on the real App, on the host's phone against the local server: the form and its
    /// pickers, the results, the history and the saved searches.
    /// </summary>
    public class SearchTests
    {
        [Fact]
        public async Task SearchByJobAndPlaceShowsTheMatchingProfilesAndGoesIntoTheHistory()
        {
            await Start();
            using var phone = Phone();

            // "ille" is typed into the place entry and the full suggestion "Ille-et-Vilaine" is
            // then picked from the list it brings up.
            var screen = Form(phone, "Développeur / Développeuse web", "ille", "Ille-et-Vilaine");
            phone.Do("tap " + Number(screen, "button: Rechercher"));
            // Waiting for "résultat" holds the assertions until the results page has loaded.
            screen = Wait(phone, "résultat");
            // The count and its label sit on separate lines of the screen text. Only the
            // full-stack profile matches both job and place, so the junior one checked below stays
            // out.
            Assert.Contains("1\nrésultat", screen);
            Assert.Contains("Développeur web full-stack", screen);
            Assert.DoesNotContain("Développeur web junior", screen);

            // Results lead back to the form, and the form's back leads to home, where the history
            // section now holds this search.
            Back(phone, screen);
            Back(phone, Wait(phone, "Rechercher des profils"));
            screen = Wait(phone, "Historique de recherches");
            // Tapping the element before the entry's text reopens the form. The place showing
            // again proves the entry keeps the place as well as the job.
            phone.Do("tap " + Before(screen, "Développeur / Développeuse web"));
            screen = Wait(phone, "Ille-et-Vilaine");
            Assert.Contains("Rechercher des profils", screen);
            Assert.Contains("Développeur / Développeuse web", screen);
        }

        [Fact]
        public async Task MoreProfilesLoadWhenTheListIsScrolledPastTheFirstPage()
        {
            // The seed is changed through the returned server before the phone opens, so the App's
            // first search already sees the extra profiles.
            var server = await Start();
            var profils = server.Store.Data.Profils;
            var web = profils.Single(p => p.Titre == "Développeur web full-stack");
            for (var id = 1; id <= 25; id++)
            {
                // A JSON round trip builds a separate object, so setting the copy's ids leaves the
                // original full-stack profile as it was.
                var copy = JsonSerializer.Deserialize<ProfilSeed>(JsonSerializer.Serialize(web));
                copy.IdRci = copy.IdCarte = id;
                // The facade dictionary's idRci is kept equal to IdRci, so the id used in the
                // copy's facade data also changes per copy.
                copy.Facade["idRci"] = id;
                profils.Add(copy);
            }
            using var phone = Phone();

            var screen = Form(phone, "Développeur / Développeuse web", null, null);
            phone.Do("tap " + Number(screen, "button: Rechercher"));
            // The junior profile is awaited because it is listed last. The list is only complete
            // once it shows.
            screen = Wait(phone, "Développeur web junior");
            // 28 is the 25 copies plus the seed's own profiles that match the job.
            Assert.Contains("28\nrésultats", screen);
            // Each listed profile ends with "] item\n" in the screen text. Exactly 28 markers mean
            // no profile was dropped or repeated across pages.
            Assert.Equal(28, Regex.Matches(screen, @"\] item\n").Count);
            Assert.True(screen.LastIndexOf("] item\n") < screen.IndexOf("Développeur web junior"), "the oldest profile comes last, once");
        }

        [Fact]
        public async Task SearchForAJobNoProfileHasShowsTheNoResultMessage()
        {
            await Start();
            using var phone = Phone();

            // "astronaute" has no '/', so Form types it as it stands and picks the suggestion
            // bearing that same text.
            var screen = Form(phone, "astronaute", null, null);
            phone.Do("tap " + Number(screen, "button: Rechercher"));
            // The expected message comes from the configuration's wording rather than a fixed
            // string, so the test follows whatever text is configured.
            screen = Wait(phone, UtilitiesServicesLocator.ConfigurationService.GetWording("ResultPageNoResultsSearchTopText"));
            Assert.DoesNotContain("résultat", screen);
        }

        [Fact]
        public async Task SavedSearchIsListedOpensItsResultsAndIsRemoved()
        {
            await Start();
            using var phone = Phone();
            var wording = UtilitiesServicesLocator.ConfigurationService;

            // "renn" narrows the place suggestions, and "Rennes" picks the town.
            var screen = Form(phone, "Développeur / Développeuse web", "renn", "Rennes");
            phone.Do("tap " + Number(screen, "button: Rechercher"));
            phone.Do("tap " + Number(Wait(phone, "résultat"), "image button: cv_list_header_subscribe"));
            // The subscribe button raises an alert, and it is answered with the configured connect
            // wording.
            Wait(phone, "-- alert");
            phone.Do("answer " + wording.GetWording("SaveAbonnementConnectionPopUpConnect"));
            // The saved search's name goes into the entry whose placeholder shows as "()". Its
            // number comes from a fresh screen taken once that entry appears.
            phone.Do("type " + Number(Wait(phone, "entry: ()"), "entry: ()") + " Web à Rennes");
            phone.Do("tap " + Number(Wait(phone, "Web à Rennes"), "button: " + wording.GetWording("PopUpSavingAbonnementSave")));
            // The header's icon turns to unsubscribe once the search is saved. That is the signal
            // that saving finished.
            screen = Wait(phone, "image button: cv_list_header_unsubscribe");

            Back(phone, screen);
            Back(phone, Wait(phone, "Rechercher des profils"));
            screen = Wait(phone, "Web à Rennes");
            // On home the saved search is listed by its name, with its job and place indented on
            // the next line.
            Assert.Contains("Web à Rennes\n  Développeur / Développeuse web Rennes\n", screen);
            phone.Do("tap " + Before(screen, "Web à Rennes"));
            // Opening the saved search goes straight to its results, which shows the one Rennes
            // match.
            screen = Wait(phone, "1\nrésultat");
            Assert.Contains("Développeur web full-stack", screen);

            // Unsubscribing from the results header turns the icon back to subscribe before the
            // test goes home.
            phone.Do("tap " + Number(screen, "image button: cv_list_header_unsubscribe"));
            Back(phone, Wait(phone, "image button: cv_list_header_subscribe"));
            // With shown: false the wait is for the name to be gone from the screen, and the
            // screen it returns is then checked.
            Assert.DoesNotContain("Web à Rennes", Wait(phone, "Web à Rennes", shown: false));
        }

        [Fact]
        public async Task CriteriaAreBuiltFromTheForm()
        {
            await Start();
            using var phone = Phone();

            // Ille-et-Vilaine is a department, so the criteria below carry department "35" and no
            // town.
            var screen = Form(phone, "Développeur / Développeuse web", "ille", "Ille-et-Vilaine");
            screen = phone.Do("tap " + After(screen, "Ajouter un métier"));
            // The job entry opens again, and "c#" is typed to check the suggestions it filters.
            phone.Do("type " + Number(screen, "entry:") + " c#");
            Assert.Contains("\n  Programmer en C#\n", Wait(phone, "Programmer en C#"));
            // phone.Screen() reads the current screen, so "Comptable" must have been filtered out
            // of the suggestions for "c#".
            Assert.DoesNotContain("Comptable", phone.Screen());
            // Free text comes back as a suggestion of its own. Picking it makes "javascript" a
            // keyword, while "c#" never becomes a skill because its suggestion was not tapped.
            phone.Do("type " + Number(screen, "entry:") + " javascript");
            screen = Wait(phone, "\n  javascript\n");
            phone.Do("tap " + Before(screen, "\n  javascript\n"));
            screen = phone.Do("tap " + Number(Wait(phone, "button: Plus de critères"), "button: Plus de critères"));
            phone.Do("tap " + Number(screen, "button: Ajouter une formation"));
            phone.Do("tap " + After(Wait(phone, "Domaine de formation"), "Domaine de formation"));
            // Picking the training domain "Informatique" gives formacode "31" with no training
            // level.
            phone.Do("tap " + Before(Wait(phone, "Informatique"), "Informatique"));
            screen = Wait(phone, "\nInformatique");
            phone.Do("tap " + Number(screen, "button: " + UtilitiesServicesLocator.ConfigurationService.GetWording("BasicAddWording")));
            // The experience level "Confirmé" becomes the code "C" in niveauExperience.
            phone.Do("tap " + Number(Wait(phone, "button: Confirmé"), "button: Confirmé"));

            // The search page's view model is the binding context of the navigation page's current
            // page. BuildSearchParameters is called on it directly, without running a search.
            var parameters = ((SearchParametersPageViewModel)((NavigationPage)phone.App.MainPage).CurrentPage.BindingContext).BuildSearchParameters();
            var criteres = parameters.criteres;
            Assert.Equal("Développeur / Développeuse web", criteres.tagMetier);
            Assert.Equal(new[] { "javascript" }, criteres.tagsMotsCles);
            Assert.Empty(criteres.tagsCompetences);
            Assert.Equal("35", criteres.departement);
            Assert.Null(criteres.commune);
            Assert.Equal("31", criteres.formations.Single().formacode);
            Assert.Null(criteres.formations.Single().niveauFormation);
            Assert.Equal(new[] { "C" }, criteres.niveauExperience);
            Assert.Empty(parameters.filtres);
            Assert.Null(criteres.typeContrat);
            Assert.Null(criteres.dureeHebdomadaire);
        }

        [Fact]
        public async Task DeletedHistoryEntryComesBackWithTheUndoButton()
        {
            await Start();
            // The first phone is disposed at the end of this block, before a second one is opened.
            using (var phone = Phone())
            {
                var screen = Form(phone, "Développeur / Développeuse web", null, null);
                phone.Do("tap " + Number(screen, "button: Rechercher"));
                Back(phone, Wait(phone, "résultat"));
                Back(phone, Wait(phone, "Rechercher des profils"));
                screen = Wait(phone, "Historique de recherches");

                // The delete icon takes the whole history section off the screen at once, before
                // any undo.
                screen = phone.Do("tap " + Number(screen, "image button: dashboard_cv_searches_history_delete"));
                Assert.DoesNotContain("Historique de recherches", screen);
                var cancel = UtilitiesServicesLocator.ConfigurationService.GetWording("RechercheTabHistoryDeletedSnackBarCancelButtonText");
                // The snackbar's cancel button is found by its configured wording.
                phone.Do("tap " + Number(screen, "button: " + cancel));
                screen = Wait(phone, "Historique de recherches");
                Assert.Contains("Développeur / Développeuse web", screen);
            }

            // A new phone still shows the entry, so the undone deletion was kept beyond the first
            // phone.
            using (var restarted = Phone())
                Wait(restarted, "Développeur / Développeuse web");
        }

        // From home, the search form with a job (or keyword) picked through FilterJob and a place through FilterPlace.
        internal static string Form(Phone phone, string job, string placeTyped, string place)
        {
            // From home, the element before the search field's label opens the search form.
            phone.Do("tap " + Before(phone.Screen(), "Métier, Mots clés, Compétences"));
            var screen = phone.Do("tap " + After(Wait(phone, "Ajouter un métier"), "Ajouter un métier"));
            // A job label with '/' is not typed whole. For "Développeur / Développeuse web" the
            // text typed is "développeur", and the full label is then picked.
            phone.Do("type " + Number(screen, "entry:") + " " + (job.Contains('/') ? "développeur" : job));
            // Suggestions sit on their own line indented by two spaces. Matching the whole line
            // keeps a longer label that contains the same words from being picked.
            phone.Do("tap " + Before(Wait(phone, "\n  " + job + "\n"), "\n  " + job + "\n"));
            screen = Wait(phone, "Lieu\n");
            // With no place, the form is returned as it stands and placeTyped is not used.
            if (place == null)
                return screen;
            screen = phone.Do("tap " + After(screen, "Lieu\n"));
            phone.Do("type " + Number(screen, "entry:") + " " + placeTyped);
            phone.Do("tap " + Before(Wait(phone, place), place));
            // The form is back once its "Lieu" line shows again, and that screen is returned.
            return Wait(phone, "Lieu\n");
        }

        // The header's back button, the first button of the screen.
        static string Back(Phone phone, string screen) => phone.Do("tap " + Number(screen, "button"));
    }
}
