/*
 * Drives the real App through its menu to the terms page, the consent switch, and the debug mode
 * that a left swipe on the feedback row opens. Each test checks what the App sends: the feedback
 * e-mail, tag hits, error reports, a token refresh and maintenance alerts. Each test starts with
 * Start, which gives a reset server and new storage, and takes its phone from the harness with
 * consent already accepted. Within wraps the steps where the main thread could hang, so a freeze
 * fails the test after 30 seconds.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Java.Interop;
using LanteVan.Host;
using LanteVan.Services.DebugService;
using Prism.Ioc;
using Utilities.Services;
using Xunit;
using static Utilities_UnitTests.App.Harness;

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// The terms page, the consent page, the debug mode and the background checks of the real App, on the host's
    /// phone against the local server.
    /// </summary>
    public class CguConsentDebugTests
    {
        [Fact]
        public async Task CguShowsTheTermsSendsTheFeedbackMailAndASwipeOpensTheDebugModeWithThisRunsCalls()
        {
            await Start();
            using var phone = Phone();
            var screen = Cgu(phone);
            Assert.Contains("Conditions générales d'utilisation", screen);

            // The host writes the composed e-mail to standard output. The output is captured only
            // for this tap, and finally restores it even if the tap throws.
            var console = Console.Out;
            var mail = new StringWriter();
            Console.SetOut(mail);
            try { phone.Do("tap " + Before(screen, "Donnez votre avis")); }
            finally { Console.SetOut(console); }
            Assert.Contains("[Email] to=support@lantevan.local subject=LanteVan (Android) : contact body=Système :", mail.ToString());

            screen = Debug(phone, screen);
            Assert.Contains("Chargement des paramètres CloudConfiguration", screen);
            // The debug list holds this App's calls, so the feedback tap above appears in it as a
            // click hit.
            Assert.Contains("tagcommander/hit?Name=Parametres::Mail_Avis&eventType=click", screen);
            screen = phone.Do("tap " + Before(screen, "tagcommander/hit?Name=Informations_LanteVan::CGU&eventType=screen"));
            // The hit's detail shows the full URL on its own line. privacy_cat_1=1 follows from
            // the consent the harness accepted, while the refusal test below expects 0.
            Assert.Matches(@"\nhttp://[^\n]*/tagcommander/hit\?Name=Informations_LanteVan::CGU&eventType=screen&[^\n]*privacy_cat_1=1", screen);
            screen = phone.Do("tap " + Number(screen, "button: OK"));
            Assert.DoesNotContain("button: Copier", screen);
        }

        [Fact]
        public async Task DebugModeSendsTheTestExceptionToTheAgentAndClearingTheCacheBringsTheConsentBack()
        {
            await Start();
            using (var phone = Phone())
            {
                var screen = Debug(phone, Cgu(phone));
                screen = phone.Do("tap " + Number(screen, "Environnement"));
                // Choosing an environment can stall the main thread, so both the tap and the
                // alert's answer go through Within.
                screen = Within(phone, "tap " + Number(screen, "Local|"));
                Assert.Contains("-- alert: Changement d'environnement\n  L'application a bien basculé sur Local", screen);
                screen = Within(phone, "answer OK");
                screen = phone.Do("tap " + Number(screen, "button: Envoyer une exception"));
                // The test exception is the NotImplementedException, found in the first argument
                // of the binding's reportError.
                Assert.Contains(JavaJournal.Calls, c => c.Member == "reportError" && c.Arguments[0].Contains("System.NotImplementedException"));

                screen = phone.Do("tap " + Number(screen, "button: Vider le cache"));
                Assert.Contains("-- alert: Vidage cache", screen);
                phone.Do("answer OK");
            }
            // Restart without Start keeps the storage directory and the server state. The second
            // App therefore sees what the cache clearing removed and asks for consent again.
            Restart();
            using (var phone = new Phone())
            {
                phone.Start(() => new LanteVan.App());
                Wait(phone, UtilitiesServicesLocator.ConfigurationService.GetWording("PopUpConsentUser"));
            }
        }

        [Fact]
        public async Task ExpiredSessionMakesTheNextCallRefreshTheToken()
        {
            await Start();
            using var phone = SignedIn();
            var screen = Debug(phone, Cgu(phone));
            phone.Do("tap " + Number(screen, "button: Expirer la session"));
            // Eleven seconds pass before the next server call. The two backs then return to a
            // screen that shows Propositions.
            await Task.Delay(11000);
            phone.Do("back");
            screen = phone.Do("back");
            phone.Do("tap " + Before(screen, "Propositions"));
            Wait(phone, "-- alert: Session expirée");
            phone.Do("answer Plus tard");
            var calls = UtilitiesServicesLocator.Container.Resolve<IDebugService>().NetworkCallsList;
            // After the alert is answered Plus tard, the debug service's network calls must hold a
            // POST to the token endpoint with the refresh_token grant.
            Assert.Contains(calls, c => c.Type == "Request POST" && c.URL.EndsWith("/oauth2/access_token") && c.Content.Contains("grant_type=refresh_token"));
        }

        [Fact]
        public async Task SwitchingTheConsentOffIsSentAndTheNextTagsCarryTheRefusal()
        {
            await Start();
            using var phone = Phone();
            var screen = phone.Do("tap " + Number(phone.Screen(), "image button: white_dots_menu"));
            // The closing quote limits the match to the menu entry whose text is exactly the
            // title, not a longer text that begins with it.
            screen = phone.Do("tap " + Before(screen, UtilitiesServicesLocator.ConfigurationService.GetWording("ConsentPage.Title") + "\""));
            Assert.Contains("switch: on", screen);
            screen = phone.Do("tap " + Before(screen, "switch: on"));
            Assert.Contains("switch: off", screen);

            phone.Do("back");
            // Visiting the terms page again records a screen hit. It is the first CGU hit of this
            // App, so it must carry the refusal.
            Cgu(phone);
            var calls = UtilitiesServicesLocator.Container.Resolve<IDebugService>().NetworkCallsList;
            Assert.Contains(calls, c => c.URL.Contains("/tagcommander/consent?") && c.URL.Contains("privacy_action=0") && c.URL.Contains("privacy_type_action=page"));
            Assert.Contains("privacy_cat_1=0", calls.First(c => c.URL.Contains("Name=Informations_LanteVan::CGU")).URL);
        }

        [Fact]
        public async Task MaintenanceTurnedOnAtTheServerIsAnnouncedAfterStartAndBlocksTheAppUntilItIsTurnedOff()
        {
            var features = (await Start()).Store.Features;
            // Both flags are set in the server's feature store before the App starts, so the first
            // configuration load already sees blocking maintenance.
            features["SOCLE.MaintenanceMode.Android"] = features["SOCLE.BlockingEnabled.Android"] = true;
            using var phone = Phone();
            var screen = Wait(phone, "-- alert: Information importante");
            Assert.Contains("L'application est en maintenance.", screen);

            Assert.Contains("-- alert: Information importante", Within(phone, "answer OK"));
            features["SOCLE.MaintenanceMode.Android"] = features["SOCLE.BlockingEnabled.Android"] = false;
            // Refresh is called on the main thread and must return a task that has not finished
            // yet, so the main thread does not wait for the server there.
            Assert.False(await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() => UtilitiesServicesLocator.ConfigurationService.Refresh().IsCompleted),
                "the configuration's refresh holds the main thread until the server answers");
            // With both flags off after the refresh, the next OK leaves no alert and the home page
            // shows.
            screen = Within(phone, "answer OK");
            Assert.DoesNotContain("-- alert:", screen);
            Assert.Contains("RECRUTEZ", screen);
        }

        // A command that the app answers, else the test fails: a frozen main thread would leave the phone waiting for good.
        static string Within(Phone phone, string command)
        {
            // Do runs on a pool thread so the test can stop waiting for it. Result is read only
            // after Wait has returned true, so it does not block.
            var done = Task.Run(() => phone.Do(command));
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "the app froze on: " + command);
            return done.Result;
        }

        // Menu, then the terms page.
        static string Cgu(Phone phone)
        {
            var screen = phone.Do("tap " + Number(phone.Screen(), "image button: white_dots_menu"));
            phone.Do("tap " + Before(screen, UtilitiesServicesLocator.ConfigurationService.GetWording("MenuGoToCGUButton") + "\""));
            return Wait(phone, "Donnez votre avis");
        }

        // A swipe to the left on the feedback row of the terms page.
        static string Debug(Phone phone, string cguScreen)
        {
            phone.Do("swipe " + Before(cguScreen, "Donnez votre avis") + " left");
            return Wait(phone, "DEBUG MODE");
        }
    }
}
