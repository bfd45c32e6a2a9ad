/*
 * Checks, once per instance, whether the build number set in the remote configuration is higher
 * than the installed one. If it is and the feature is on, it waits five seconds and then shows an
 * update alert and opens the store page in a repeating loop.
 */
using System;
using Xamarin.Forms;
using Serilog;
using Prism.Ioc;
using Prism.Services;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace Utilities.Services.VersionUpdateService
{
    internal class VersionUpdateService : IVersionUpdateService
    {
        private bool alreadyInitialized = false;

        public void Initialize()
        {
            // The flag is set before any check, so a call that failed is not retried.
            if (alreadyInitialized) return;

            try
            {
                alreadyInitialized = true;
                var urlStoreiOS = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.VersionUpdate.StoreiOS");
                var urlStoreAndroid = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.VersionUpdate.StoreAndroid");

                // Both store URLs must be present even though only one is used, or the check stops
                // silently.
                if (string.IsNullOrWhiteSpace(urlStoreiOS) || string.IsNullOrWhiteSpace(urlStoreAndroid)) return;

                string AppBuild = string.Empty;

                if (UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.VersionUpdate"))
                {
                    switch (Xamarin.Forms.Device.RuntimePlatform)
                    {
                        case Xamarin.Forms.Device.iOS:
                            AppBuild = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.VersionUpdate.VersioniOS");
                            break;
                        case Xamarin.Forms.Device.Android:
                            AppBuild = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.VersionUpdate.VersionAndroid");
                            break;
                    }

                   
                    // An empty build parameter makes Convert.ToInt32 throw a FormatException,
                    // which is logged. This is what happens on other platforms or when the
                    // parameter is missing.
                    var latestBuildNumber = Convert.ToInt32(AppBuild);
                    // The dots are removed, so "1.2.3" becomes 123; a remote value of "124" then
                    // triggers the prompt, and "123" does not.
                    var currentBuildNumber = Convert.ToInt32(AppInfo.BuildString.Replace(".", ""));
                    if (latestBuildNumber > currentBuildNumber)
                    {
                        // Not awaited, so Initialize returns before the delay and the alert.
                        ShowAndRedirectToStore(urlStoreiOS, urlStoreAndroid);
                    }
                }
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de vérification de Version");
            }
        }

        static async Task ShowAndRedirectToStore(string urlStoreiOS, string urlStoreAndroid)
        {
            try
            {
                //Temporisation pour afficher l'alerte après la navigation
                await Task.Delay(5000);

                var pageDialog = UtilitiesServicesLocator.Container.Resolve<IPageDialogService>();
                bool looping = true;
                // looping is never set to false: each OK opens the store and the alert shows
                // again, and the loop ends only when an exception is logged.
                while (looping)
                {
                    await pageDialog.DisplayAlertAsync("Mise à jour de Version", "Votre version doit être mise à jour", "OK");
                    var urlStore = string.Empty;
                    switch (Device.RuntimePlatform)
                    {
                        case Device.iOS: urlStore = urlStoreiOS; break;
                        case Device.Android: urlStore = urlStoreAndroid; break;
                    }

                    await Launcher.OpenAsync(urlStore);
                }
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de redirection vers le Store");
            }
        }

    }
}
