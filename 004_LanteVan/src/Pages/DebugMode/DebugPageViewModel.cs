/*
 * Backs a debug page that lists log entries and recorded network calls and opens a detail dialog
 * for the tapped item. It also offers actions that switch the configuration environment, wipe
 * storage and cookies, put the stored OAuth2 tokens into an expired state after a delay, and log a
 * test exception. Services come partly from the constructor and partly from the static service
 * locators. The title is rebuilt from configuration and storage at construction and after each
 * environment switch. Each command is created on the first read of its property and reused
 * afterwards.
 */
using LanteVan.Services.DebugService;
using Prism.Commands;
using Prism.Mvvm;
using Utilities.Services.LogService;
using System.Collections.Generic;
using Prism.Services;
using System.Runtime.CompilerServices;
using Prism.Services.Dialogs;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.ComboBox;
using Utilities.StorageService;
using Utilities.Services;
using System;
using Utilities.Services.ConfigurationService;
using Utilities.AOP.SafeCommand;
using System.Threading.Tasks;
using Network.Services;
using Xamarin.Forms;

namespace LanteVan.Pages.DebugMode
{
    public class DebugPageViewModel : BindableBase
    {
        #region Attributes

        private IDialogService _dialogService;
        private IPageDialogService _pageDialogService;
        private IConfigurationService _configuration;
        private IStorageService _storageService;
        private IDebugService _debugService;
        private string _debugTitle;
        /// <summary>
        /// Holds the same list instance as the log service, not a copy. Items added to or removed
        /// from that list raise no notification; only assigning a different list does, because
        /// SetProperty compares references.
        /// </summary>
        private List<LogEntry> _logData;
        private DelegateCommand<SfListView> _showLogDetails;
        private DelegateCommand<SfListView> networkCommand;
        private DelegateCommand<SfComboBox> _environmentSelectionChangedCommand;
        private DelegateCommand _clearCacheCommand;
        private DelegateCommand expireSessionCommand;
        private DelegateCommand _sendException;

        #endregion

        #region Constructors

        public DebugPageViewModel(IDialogService dialogService, IPageDialogService pageDialogService, IDebugService debugService)
        {
            _dialogService = dialogService;
            _pageDialogService = pageDialogService;
            // Set through the property so the binding is notified. UpdateTitle below dereferences
            // _configuration, so it must stay after the assignments on these lines.
            LogData = UtilitiesServicesLocator.LogService.LogData;
            _debugService = debugService;
            _configuration = UtilitiesServicesLocator.ConfigurationService;
            _storageService = UtilitiesServicesLocator.StorageService;

            // Constitution du titre de la page (Environnement + version apk)
            UpdateTitle();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the client version as an int through the locator, not through _storageService. For
        /// example, env "Recette" and version 42 give "Env : Recette (v42) DEBUG MODE - ON"
        /// followed by the emoticon.
        /// </summary>
        private void UpdateTitle()
        {
            var env = _configuration.GetParameter("DebugPage.Environment");
            var clientVersion = UtilitiesServicesLocator.StorageService.GetObject<int> ("CLOUD_CONFIGURATION_CLIENT_VERSION");
            DebugTitle = $"Env : {env} (v{clientVersion}) DEBUG MODE - ON      ⊂(✰‿✰)つ";
        }

        #endregion

        #region Properties

     /// <summary>
     /// Gets or sets _debugTitle and Notifies if there is a change
     /// </summary>
     public string DebugTitle
        {
            get { return _debugTitle; }
            set { SetProperty(ref _debugTitle, value); }
        }

    public List<NetworkCall> NetworkData
    {
      // Read straight from the debug service on every get and never announced through change
      // notification, so the view sees new calls only when it reads the property again.
      get => _debugService.NetworkCallsList;
    }

        /// <summary>
        /// Gets or sets _logData and Notifies if there is a change
        /// </summary>
        public List<LogEntry> LogData
        {
            get { return _logData; }
            set { SetProperty(ref _logData, value); }
        }

        public DelegateCommand<SfListView> ShowLogDetailsCommand
        {
            // The ??= builds the command on first access and returns that same instance on every
            // later read.
            get => _showLogDetails ??= new DelegateCommand<SfListView>(ExecuteShowLogDetailCommand);
        }

        [SafeCommand]
        private void ExecuteShowLogDetailCommand(SfListView sfListView)
        {
            // Selection de l'item cliqué
            var log = sfListView.SelectedItem as LogEntry;

            // Message and exception are percent-escaped into a query string so that an & or =
            // inside them cannot split the parameters; DialogParameters parses it back into Titre,
            // Exception and ButtonText. With no selected LogEntry, both values become empty
            // strings.
            _dialogService.ShowDialog("LogDetailsDialog", new DialogParameters($"Titre={Uri.EscapeDataString(log?.Message ?? "")}&Exception={Uri.EscapeDataString(log?.Exception ?? "")}&ButtonText=OK"));
        }

    public DelegateCommand<SfListView> ShowNetworkCommand
    {
      get => networkCommand ??= new DelegateCommand<SfListView>(ExecuteShowNetworkCommand);
    }

        [SafeCommand]
        private void ExecuteShowNetworkCommand(SfListView parameter)
        {
      // Selection de l'item cliqué
      var network = parameter.SelectedItem as NetworkCall;
      // The values are added by key, so no escaping is needed here. With no NetworkCall selected,
      // URL, Content, Type and Headers are all null.
      _dialogService.ShowDialog("NetworkDetailsDialog", new DialogParameters { { "URL", network?.URL }, { "Content", network?.Content }, { "Type", network?.Type }, { "Headers", network?.Headers }, { "ButtonText", "OK" } });
    }

        public DelegateCommand<SfComboBox> EnvironmentSelectionChangedCommand
        {
            get => _environmentSelectionChangedCommand ??= new DelegateCommand<SfComboBox>(SwitchEnvironmentCommand);
        }

        [SafeCommand]
        private void SwitchEnvironmentCommand(SfComboBox combo)
        {
            try
            {
                // Construction du dictionnaire correspondant à ce dont on a besoin pour la configuration de l'environment

                Dictionary<string, string> appConfiguration = new Dictionary<string, string>();

                // SelectedValue must look like "label|applicationId"; for example "Prod|abc" gives
                // envLabel "Prod" and appId "abc". A value without '|' makes index [1] throw,
                // which the catch logs, and then no switch happens.
                var envLabel = combo.SelectedValue.ToString().Split('|')?[0];
                var appId = combo.SelectedValue.ToString().Split('|')?[1];

                // Only ApplicationId reaches SwitchEnvironment; the label serves only in the
                // confirmation alert.
                appConfiguration.Add("ApplicationId", appId);

                // Switch d'environment et mise a jour du titre
                UtilitiesServicesLocator.ConfigurationService.SwitchEnvironment(appConfiguration);
                // Runs after the switch so the title reads the new environment parameter.
                UpdateTitle();

                // Alerte de confirmation
                _pageDialogService.DisplayAlertAsync("Changement d'environnement", $"L'application a bien basculé sur {envLabel}", "OK");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, and then no alert is shown.
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de Switch Environnement");
            }
        }

        /// <summary>
        /// Expose command for ExecuteClearCacheCommand
        /// </summary>
        public DelegateCommand ClearCacheCommand
        {
            get => _clearCacheCommand ??= new DelegateCommand(ExecuteClearCacheCommand);
        }

        /// <summary>
        /// Executes the _clearCacheCommand command
        /// </summary>
        [SafeCommand]
        private void ExecuteClearCacheCommand()
        {
            try
            {
                // Clean du stockage et des cookies
                _storageService.ClearAll();
                // Storage is cleared before cookies. If ClearAll throws, the cookies stay and only
                // the log entry is written.
                UtilitiesServicesLocator.CookieService.ClearAllCookies();

                // 2) Notifier l'utilisateur et l'inviter a relancer l'app pour tout vider efficecement
                _pageDialogService.DisplayAlertAsync("Vidage cache", "Le cache a bien été vidé, redémarrer l'application afin de tout réinitialiser", "OK");
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de vidage de cache");
            }
        }

        /// <summary>
        /// Expose command for ExecuteExpireSessionCommand
        /// </summary>
        public DelegateCommand ExpireSessionCommand
        {
            get => expireSessionCommand ??= new DelegateCommand(ExecuteExpireSessionCommand);
        }

        [SafeCommandAsync]
        private async void ExecuteExpireSessionCommand()
        {
            try
            {
          var oauth2Store = NetworkServiceLocator.ConnectionService.OAuth2TokenStore;
                // The store is fetched before the ten-second wait and the tokens are replaced only
                // after it. Because the method is async void, the command returns at this await,
                // yet exceptions after the wait still reach the catch below.
                await Task.Delay(10000);
                // The access token expires one hour in the past, so it reads as expired, while the
                // refresh token stays valid for one more hour.
                oauth2Store.AccessToken = new Network.Authentication.OAuth2.TokenInfos()
                {
                    TokenType = Network.Enumerations.TokenType.Access,
                    ExpirationDateTime = DateTime.Now.AddHours(-1),
                    TokenValue = "ZEAEZZAERERZREZR"
                };
                oauth2Store.RefreshToken = new Network.Authentication.OAuth2.TokenInfos()
                {
                    TokenType = Network.Enumerations.TokenType.Refresh,
                    ExpirationDateTime = DateTime.Now.AddHours(1),
                    TokenValue = "ZEAEZZAERERZREZR"
                };
                oauth2Store = null;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur dd'expiration de session");
            }
        }

    public DelegateCommand SendException
    {
      get => _sendException ??= new DelegateCommand(ExecuteSendException);
    }
        [SafeCommand]
        private void ExecuteSendException()
        {
          // The NotImplementedException is created only to be logged at Error level with a "Page
          // de l'Erreur" context value; it is never thrown.
          UtilitiesServicesLocator.LogService.Logger.ForContext("Page de l'Erreur", "Debug Page", false)
                                         .Error(new NotImplementedException(), "Exception soulevée par le Debug mode afin de tester AlviRel");
        }
        #endregion
    }
}
