/*
 * Registers the utility services with the Prism container as singletons, so the whole app resolves
 * one shared instance of each interface.
 */
using Prism.Ioc;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;
using Utilities.Services.LogService;
using Utilities.Services.MaintenanceService;
using Utilities.Services.VersionUpdateService;
using Utilities.StorageService;

namespace Utilities.Initialize
{
    public static class InitializeUtilities
    {
        /// <summary>
        /// Enregistre les services utilitaires (singletons) ; le service TagCommander et la vue "DefaultBusyDialogView" sont à l'application
        /// </summary>
        public static void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The storage class is fully qualified because, inside the Utilities namespace, a bare
            // StorageService would be read as the namespace Utilities.StorageService rather than
            // the class.
            containerRegistry.RegisterSingleton<IStorageService, Utilities.StorageService.StorageService>();
            containerRegistry.RegisterSingleton<ILogService, LogService>();
            containerRegistry.RegisterSingleton<IConfigurationService, CloudConfigurationService>();
            containerRegistry.RegisterSingleton<IBusyIndicatorService, BusyIndicatorService>();
            containerRegistry.RegisterSingleton<IMaintenanceService, MaintenanceService>();
            containerRegistry.RegisterSingleton<IVersionUpdateService, VersionUpdateService>();
        }
    }
}
