/*
 * Checks, once per instance, a maintenance feature flag specific to iOS or Android. When the flag
 * is on and the matching message is not blank, it waits five seconds and then shows the message as
 * an alert. While the platform's blocking flag stays on, the alert comes back after each
 * dismissal, and the configuration is refreshed between showings. refresh uses a flag so that
 * refreshes do not overlap.
 */
using System;
using Serilog;
using Prism.Ioc;
using Prism.Services;
using System.Threading.Tasks;
using Xamarin.Forms;
using Utilities.Services.ConfigurationService;

namespace Utilities.Services.MaintenanceService
{
    public class MaintenanceService : IMaintenanceService
    {
        private bool alreadyInitialized = false;

        private Utilities.Services.ConfigurationService.IConfigurationService _configurationService;
        private bool _refreshing;
        public MaintenanceService(Utilities.Services.ConfigurationService.IConfigurationService confService)
        {
            _configurationService = confService;
        }

        public void Initialize()
        {
            // The flag is set before any check, so even a call that threw cannot be repeated.
            if (alreadyInitialized) return;

            try
            {
                alreadyInitialized = true;
                // Platforms other than iOS and Android get no check and no alert.
                switch (Xamarin.Forms.Device.RuntimePlatform)
                {
                    case Xamarin.Forms.Device.iOS:

                        if (UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.MaintenanceMode.iOS"))
                        {
                            var maintenanceMessage = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.MaintenanceMode.iOSMessage");
                            // A blank message shows nothing even when maintenance mode is on.
                            if (!string.IsNullOrWhiteSpace(maintenanceMessage))
                                ShowMessage(maintenanceMessage);
                        }
                        break;
                    case Xamarin.Forms.Device.Android:
                        if (UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.MaintenanceMode.Android"))
                        {
                            var maintenanceMessage = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.MaintenanceMode.AndroidMessage");
                            if (!string.IsNullOrWhiteSpace(maintenanceMessage))
                                ShowMessage(maintenanceMessage);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'initialisation du service de maintenance");
            }
        }

        /// <summary>
        /// async void: Initialize does not wait for it, and nothing reaches the caller; failures
        /// after the delay are logged here.
        /// </summary>
        async void ShowMessage(string messageToDisplay)
        {
            await Task.Delay(5000);
            try 
            {
                var pageDialog = UtilitiesServicesLocator.Container.Resolve<IPageDialogService>();
                bool looping = true;
                // After each OK, if the blocking flag is on, the configuration is refreshed and
                // the flag read again. If the server still has it on, the alert shows again; once
                // it is turned off, the loop ends. With the flag off from the start, the alert
                // shows once.
                while (looping)
                {
                    await pageDialog.DisplayAlertAsync("Information importante", messageToDisplay, "OK");
                    switch (Xamarin.Forms.Device.RuntimePlatform)
                    {
                        case Xamarin.Forms.Device.iOS:
                            if (UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.BlockingEnabled.iOS"))
                            {
                                await refresh();
                                looping = UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.BlockingEnabled.iOS");
                            }
                            else
                            {
                                looping = false;
                            }
                            break;
                        case Xamarin.Forms.Device.Android:
                            if (UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.BlockingEnabled.Android"))
                            {
                                await refresh();
                                looping = UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.BlockingEnabled.Android");
                            }
                            else
                            {
                                looping = false;
                            }
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'affichage du message de maintenance");
            }
        }

        /// <summary>
        /// A call made while another is running returns at once without waiting for it; the finally
        /// clears the flag even when the refresh throws.
        /// </summary>
        public async Task refresh()
        {
            if(_refreshing)
            {
                return;
            }
            _refreshing = true;
            try
            {
                await _configurationService.Refresh();
            }
            finally
            {
                _refreshing = false;
            }
        }
    }
}
