/*
 * Gives static access to the shared services, resolved from the Prism container in Container,
 * which must be set before any getter is used. The configuration, tag, version-update and
 * maintenance services keep their first resolved instance. Storage and busy-indicator fall back to
 * the container on every access because their fields are never assigned here. The log service is
 * resolved on every access, and the cookie service comes from Xamarin DependencyService.
 */
using Prism.Ioc;
using Utilities.StorageService;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.LogService;
using Utilities.Services.CookiesService;
using Utilities.Services.ConfigurationService;
using Utilities.Services.TagCommanderService;
using Utilities.Services.VersionUpdateService;
using Utilities.Services.MaintenanceService;

namespace Utilities.Services
{
    public static class UtilitiesServicesLocator
    {
        private static IStorageService _storageService;
        private static IBusyIndicatorService _busyIndicatorService;
        private static IConfigurationService _configurationService;
        private static ITagCommanderService _tagCommanderService;
        private static IVersionUpdateService _versionUpdateService;
        private static IMaintenanceService _maintenanceService;

        public static IContainerProvider Container { get; set; }
        /// <summary>
        /// _storageService stays null, so each read calls Container.Resolve; whether that returns a
        /// new instance depends on how it is registered.
        /// </summary>
        public static IStorageService StorageService => _storageService ?? Container.Resolve<IStorageService>();
        public static IBusyIndicatorService BusyIndicatorService => _busyIndicatorService ?? Container.Resolve<IBusyIndicatorService>();
        public static ILogService LogService => Container.Resolve<ILogService>();
        public static ICookiesService CookieService => Xamarin.Forms.DependencyService.Get<Utilities.Services.CookiesService.ICookiesService>();
        /// <summary>
        /// The first read resolves and stores the instance, and later reads return that stored
        /// instance.
        /// </summary>
        public static IConfigurationService ConfigurationService { get { _configurationService = _configurationService ?? Container.Resolve<IConfigurationService>(); return _configurationService; } }
        public static ITagCommanderService TagCommanderService { get { _tagCommanderService = _tagCommanderService ?? Container.Resolve<ITagCommanderService>(); return _tagCommanderService; } }
        public static IVersionUpdateService VersionUpdateService { get { _versionUpdateService = _versionUpdateService ?? Container.Resolve<IVersionUpdateService>();  return _versionUpdateService; } }
        public static IMaintenanceService MaintenanceService { get { _maintenanceService = _maintenanceService ?? Container.Resolve<IMaintenanceService>(); return _maintenanceService; } }
    }
}
