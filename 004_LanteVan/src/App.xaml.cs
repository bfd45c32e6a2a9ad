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
using XApplication = Xamarin.Forms.Application;

namespace LanteVan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        INetworkService _networkService;

        public App() : this(null) { }

        public App(IPlatformInitializer initializer) : base(initializer)
        { }

        protected override async void OnInitialized()
        {
            try
            {
                Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

                // Loads the App.xaml resources, so it must run before the theme is merged into
                // them below.
                InitializeComponent();

                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(this,
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

                StartNomenclatures();

                ForceSyncFusionLigthTheme();                

                _networkService = NetworkServiceLocator.NetworkService;

                // Subscribed after the service is assigned, since the handler reads its network
                // state.
                _networkService.OnSendHttpRequest += _networkService_OnSendHttpRequest;

                await NavigationService.NavigateAsync($"{nameof(NavigationPage)}/AcceuilPage");                
            }
            catch (System.Exception ex)
            {
                // Any startup failure is logged here, and the home page is then not opened.
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'intitialisation");
            }
            
        }

        static private void ForceSyncFusionLigthTheme()
        {
            var dictionaries = XApplication.Current.Resources.MergedDictionaries;
            var theme = dictionaries.OfType<Syncfusion.XForms.Themes.DarkTheme>().FirstOrDefault();
            // Drops any merged dark theme so the light theme added next is the only one applied.
            if (theme != null) dictionaries.Remove(theme);
            dictionaries.Add(new Syncfusion.XForms.Themes.LightTheme());
        }

        /// <summary>
        /// Runs before each web request. It only shows an alert when offline and always returns the
        /// same request, so the request still goes out.
        /// </summary>
        private async Task<HttpRequestMessage> _networkService_OnSendHttpRequest(HttpRequestMessage arg)
        {
            if(_networkService.NetworkAccess == Network.Services.NetworkService.NetworkAccess.None)
            {
                var alertService = Container.Resolve<IPageDialogService>();
                await alertService.DisplayAlertAsync("Connexion impossible", "Merci de vérifier votre connexion réseau avant de réessayer.","OK");
            }
            return arg;
        }

        async void StartNomenclatures()
        {
            try
            {
                // A load failure is logged and does not stop startup.
                Services.ReferentielsService.LoadAllReferenciels();
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de connexion");
            }
        }

        protected override async void RegisterTypes(IContainerRegistry containerRegistry)
        {

        }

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
