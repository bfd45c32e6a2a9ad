/*
 * Starts the App twice on one user storage and one server. The first run must show the consent
 * popup over the home page, hide the popup once it is accepted, and open the menu. The second run
 * has no reset before it, so it must come up without the popup because the accepted answer is
 * kept.
 */
using System;
using System.Threading.Tasks;
using LanteVan.Host;
using Utilities.Services;
using Xunit;
using static Utilities_UnitTests.App.Harness;

// The app keeps its services in static locators: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// The real App on the host's phone against the local server, started as a new user would.
    /// </summary>
    public class AppStartTests
    {
        [Fact]
        public async Task HomePageAsksConsentUntilAnsweredAndOpensItsMenu()
        {
            await Harness.Start();

            using (var phone = new Phone())
            {
                phone.Start(() => new LanteVan.App());
                // Polls until the consent title shows; the home page texts are already on that
                // same screen.
                var screen = Wait(phone, UtilitiesServicesLocator.ConfigurationService.GetWording("PopUpConsentUser"));
                foreach (var text in new[] { "RECRUTEZ", "Métier, Mots clés, Compétences", "Recherches", "Sélection", "Propositions" })
                    Assert.Contains(text, screen);
                var accept = UtilitiesServicesLocator.ConfigurationService.GetWording("Global.Accept");
                var consentTitle = UtilitiesServicesLocator.ConfigurationService.GetWording("PopUpConsentUser");
                // An empty wording would pass every Contains check and fail every DoesNotContain
                // check, so both wordings must be present first.
                Assert.False(string.IsNullOrEmpty(accept) || string.IsNullOrEmpty(consentTitle), "consent popup wordings missing");
                Assert.Contains(consentTitle, screen);

                screen = phone.Do("tap " + Number(screen, "button: " + accept));
                Assert.DoesNotContain(consentTitle, screen);

                screen = phone.Do("tap " + Number(screen, "image button: white_dots_menu"));
                Assert.Contains("Se connecter", screen);
                Assert.Contains(UtilitiesServicesLocator.ConfigurationService.GetWording("MenuGoToCGUButton"), screen);
                Assert.Contains(UtilitiesServicesLocator.ConfigurationService.GetWording("ConsentPage.Title"), screen);
            }

            using (var phone = new Phone())
            {
                phone.Start(() => new LanteVan.App());
                // Reads the screen at once, without waiting, so the home page must already be
                // there as the App starts.
                var screen = phone.Screen();
                Assert.Contains("RECRUTEZ", screen);
                Assert.DoesNotContain(UtilitiesServicesLocator.ConfigurationService.GetWording("PopUpConsentUser"), screen);
            }
        }
    }
}
