/*
 * Starts the app on the Prism container: RegisterTypes runs first, hands the container to the
 * utility and network service locators and registers services, pages and dialogs, and
 * OnInitialized then builds the UI, loads the reference data, starts the network layer and opens
 * the home page. The network service's request hook is the only place this class touches HTTP
 * traffic. It shows an alert when the device is offline and passes every request on unchanged.
 */
using Network.Services.NetworkService;
using Prism;
using Prism.Ioc;
using LanteVan.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Network.Services;
using System.Threading.Tasks;
using System.Net.Http;
using Prism.Unity;
using Prism.Services;
using Utilities.Services;
using System.Linq;
using LanteVan.Pages.Acceuil;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using LanteVan.Views.Dialogs;
using Network.Initialize;
using Utilities.Initialize;
using Utilities.Services.TagCommanderService;
using XApplication = Xamarin.Forms.Application;

namespace LanteVan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Set in OnInitialized and read by the request hook, which can only be reached after
        /// OnInitialized has subscribed it.
        /// </summary>
        INetworkService _networkService;

        public App() : this(null) { }

        public App(IPlatformInitializer initializer) : base(initializer)
        { }

        /// <summary>
        /// Runs after RegisterTypes. Any exception in the steps below is logged rather than
        /// rethrown, so a failing step stops only the steps after it.
        /// </summary>
        protected override async void OnInitialized()
        {
            try
            {
                Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

                InitializeComponent();

                // With Resize, the Android window shrinks when the soft keyboard opens, so the
                // page's inputs stay visible.
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(this,
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

                StartNomenclatures();

                ForceSyncFusionLigthTheme();                

                // Configuration first: the network layer reads its addresses from it.
                _ = UtilitiesServicesLocator.ConfigurationService;
                // The network layer is started with the same container that RegisterTypes handed
                // to the locators.
                InitializeNetwork.Initialize(Container);

                _networkService = NetworkServiceLocator.NetworkService;

                // Subscribed before the first navigation, so requests sent while the home page
                // loads already pass through the hook.
                _networkService.OnSendHttpRequest += _networkService_OnSendHttpRequest;
                // The debug mode lists every call of this run, so its service listens from the start.
                Container.Resolve<Services.DebugService.IDebugService>();

                // The path pushes AcceuilPage inside a NavigationPage, and both must be registered
                // for navigation in RegisterTypes.
                await NavigationService.NavigateAsync($"{nameof(NavigationPage)}/AcceuilPage");                

                // These two start only after the home page navigation has been awaited.
                UtilitiesServicesLocator.VersionUpdateService.Initialize();
                UtilitiesServicesLocator.MaintenanceService.Initialize();
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'intitialisation");
            }
            
        }

        /// <summary>
        /// Drops the first DarkTheme dictionary found in the merged resources, if any, and always
        /// appends a new LightTheme. For example, resources holding [DarkTheme] end up as
        /// [LightTheme], and resources with no theme gain a LightTheme.
        /// </summary>
        static private void ForceSyncFusionLigthTheme()
        {
            var dictionaries = XApplication.Current.Resources.MergedDictionaries;
            var theme = dictionaries.OfType<Syncfusion.XForms.Themes.DarkTheme>().FirstOrDefault();
            if (theme != null) dictionaries.Remove(theme);
            dictionaries.Add(new Syncfusion.XForms.Themes.LightTheme());
        }

        /// <summary>
        /// Gets each outgoing request from the network service and returns the same message. When
        /// NetworkAccess is None, the user sees an alert first, but the request is still handed
        /// back.
        /// </summary>
        private async Task<HttpRequestMessage> _networkService_OnSendHttpRequest(HttpRequestMessage arg)
        {
            if(_networkService.NetworkAccess == Network.Services.NetworkService.NetworkAccess.None)
            {
                // Resolved on each call, not stored, because the container supplies the dialog
                // service when it is needed.
                var alertService = Container.Resolve<IPageDialogService>();
                await alertService.DisplayAlertAsync("Connexion impossible", "Merci de vérifier votre connexion réseau avant de réessayer.","OK");
            }
            return arg;
        }

        /// <summary>
        /// Loads the reference lists at startup. Exceptions thrown by the call are logged under a
        /// connection error message, so a failed load does not stop OnInitialized.
        /// </summary>
        async void StartNomenclatures()
        {
            try
            {
                Services.ReferentielsService.LoadAllReferenciels();
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de connexion");
            }
        }

        protected override async void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The locators get the container before any registration, so code that later goes
            // through UtilitiesServicesLocator or NetworkServiceLocator resolves from the same
            // registrations.
            UtilitiesServicesLocator.Container = Container;
            NetworkServiceLocator.Container = Container;

            // The utility and network modules register their own types before the app's services
            // below.
            InitializeUtilities.RegisterTypes(containerRegistry);
            InitializeNetwork.RegisterTypes(containerRegistry);
            containerRegistry.RegisterSingleton<IAuthenticateUserService, AuthenticateUserService>();
            containerRegistry.RegisterSingleton<IFolderManagerService, FolderManagerService>();
            containerRegistry.RegisterSingleton<ITagCommanderService, Models.TagCommander.TagCommanderLanteVanService>();
            // A singleton, so the instance resolved in OnInitialized is the one the debug pages
            // get later.
            containerRegistry.RegisterSingleton<Services.DebugService.IDebugService, Services.DebugService.DebugService>();

            // Every page named in a navigation path has to be registered here. Otherwise
            // navigating to it fails.
            containerRegistry.RegisterForNavigation<NavigationPage>();
            containerRegistry.RegisterForNavigation<AcceuilPage>();
            containerRegistry.RegisterForNavigation<Pages.CGU.CguPage>();
            containerRegistry.RegisterForNavigation<Pages.ConsentPage>();
            containerRegistry.RegisterForNavigation<Pages.DebugMode.DebugPage>();
            containerRegistry.RegisterForNavigation<CarouselViewProfilDetail>();
            containerRegistry.RegisterForNavigation<FolderChoicePage>();
            containerRegistry.RegisterForNavigation<DetailFolderPage>();
            containerRegistry.RegisterForNavigation<PromotionProfilListPage>();
            containerRegistry.RegisterForNavigation<PDFPage>();
            containerRegistry.RegisterForNavigation<Pages.SendProposalPage.SendProposalPage>();
            containerRegistry.RegisterForNavigation<Pages.SendProposalConfirmationPage.SendProposalConfirmationPage>();
            containerRegistry.RegisterForNavigation<Pages.ListProposalsWithoutOffer.ListProposalsWithoutOffer>();
            containerRegistry.RegisterForNavigation<PropositionDetailPage>();
            containerRegistry.RegisterForNavigation<DetailOffrePage>();
            containerRegistry.RegisterForNavigation<Views.SearchQueryPage.SearchParametersPage>();
            containerRegistry.RegisterForNavigation<Views.SearchResultPage.SearchResultPage>();
            containerRegistry.RegisterForNavigation<Pages.FilterJob.FilterJobPage>();
            containerRegistry.RegisterForNavigation<FilterPlacePage>();
            containerRegistry.RegisterForNavigation<FormationSelectionPage>();
            containerRegistry.RegisterForNavigation<FilterDomainFormationPage>();
            containerRegistry.RegisterForNavigation<LanguageSelectionPage>();
            containerRegistry.RegisterForNavigation<FilterDomainLanguagePage>();

            // The string names are the keys the dialog service uses to find these dialogs.
            containerRegistry.RegisterDialog<DefaultBusyDialogView, DefaultBusyDialogViewModel>("DefaultBusyDialogView");
            containerRegistry.RegisterDialog<Pages.DebugMode.Dialogs.LogDetailsDialog>("LogDetailsDialog");
            containerRegistry.RegisterDialog<Pages.DebugMode.Dialogs.NetworkDetailsDialog>("NetworkDetailsDialog");
        }

        /// <summary>
        /// Only calls the base implementation. App-specific resume or sleep handling would go here.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
        }
    }
}
