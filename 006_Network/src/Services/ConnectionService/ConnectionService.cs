/*
 * Holds the OAuth2 token store and switches it between application and user credentials.
 * TryToGetValidAuthToken runs token refreshes one at a time through a static semaphore. When a
 * user session can no longer be refreshed, it asks the user whether to reconnect. AuthenticateUser
 * shows the AuthWebView dialog, waits on an AutoResetEvent that the dialog's close callback sets,
 * then exchanges the result for tokens. Disconnect clears the user tokens and falls back to
 * application credentials. The connection type is read from secure storage in the constructor and
 * saved again on every switch.
 */
using Network.Authentication.OAuth2;
using Network.Authentication.OAuth2.Enumerations;
using Network.Dialogs.AuthWebViewDialog;
using Network.Enumerations;
using Prism.Services.Dialogs;
using Prism.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using Utilities.Services;
using Utilities.Services.LogService;
using Utilities.StorageService;

namespace Network.Services.ConnectionService
{
    public class ConnectionService : IConnectionService
    {
        #region Properties
        /// <summary>
        /// Static, so all instances share it: only one refresh or reconnection flow runs at a time,
        /// and later callers wait.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
        private IStorageService _storageService;
        private IDialogService _dialogService;
        private ILogService _logService;
        private IPageDialogService _pageDialogService;
        private OAuth2TokenStore _authTokenStore;
        /// <summary>
        /// Time before which the expiry popup is not shown again. Its default of DateTime.MinValue
        /// lets the first popup through.
        /// </summary>
        private DateTime _timerToAvoidMultipleRequest;
        public OAuth2TokenStore OAuth2TokenStore
        {
            get { return _authTokenStore; }
            set
            {
                _authTokenStore = value;
            }
        }

        /// <summary>
        /// This initializer runs before the constructor body, so the store created there uses PEAME
        /// unless the default is changed.
        /// </summary>
        public VALTERENAuthorizationType DefaultVALTERENCredentials { get; set; } = VALTERENAuthorizationType.PEAME;

        #endregion

        #region Events
        public event Action OnConnecting;
        public event Action OnConnectionSucceeded;
        public event Action OnConnectionFailed;
        public event Action OnDisconnecting;
        public event Action OnDisconnected;
        public event Action OnDialogClosed;
        public event Action<ConnectionStatus> StatusChanged;
        /// <summary>
        /// Set by AuthWebViewCallBack and awaited in MyThreadBlockerUntillEventCallBackIsCalled. As
        /// an AutoResetEvent, each Set releases one waiter and then resets.
        /// </summary>
        public EventWaitHandle Semaphore = new AutoResetEvent(false);
        #endregion

        #region constructor

        /// <summary>
        /// Construit le service de connexion 
        /// </summary>
        /// <param name="dialogService"></param>
        /// <param name="pageDialogService"></param>
        public ConnectionService(IDialogService dialogService, IPageDialogService pageDialogService)
        {
            _logService = UtilitiesServicesLocator.LogService;
            _storageService = UtilitiesServicesLocator.StorageService;
            _dialogService = dialogService;
            _pageDialogService = pageDialogService;
            // On a new instance the store is still null here, so it is generated from
            // DefaultVALTERENCredentials.
            OAuth2TokenStore = OAuth2TokenStore ?? OAuth2TokenStoreFactory.GenerateOAuth2TokenStoreFromVALTERENType(DefaultVALTERENCredentials);
            var connectionMode = _storageService.GetSecureObject<OAuthConnectionType>(nameof(OAuthConnectionType));
            // A saved Disconnected mode becomes ApplicationCredentials; any other saved mode is
            // restored as is.
            if (connectionMode == OAuthConnectionType.Disconnected)
            {
                OAuth2TokenStore.OAuthConnectionType = OAuthConnectionType.ApplicationCredentials;
            }
            else
            {
                OAuth2TokenStore.OAuthConnectionType = connectionMode;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Permet de 
        /// Connexion à l'application
        /// </summary>
        /// <returns> </returns>
        public async Task<bool> TryToGetValidAuthToken()
        {
            // Waits for the shared semaphore before any token work. The outer finally releases it
            // even when the refresh or the dialogs throw.
            await _semaphoreSlim.WaitAsync();
            bool hasRequiredTokens = false;
            try
            {
                try
                {
                    hasRequiredTokens = await OAuth2TokenStore.GetFreshAccessToken(OAuth2TokenStore.OAuthConnectionType);
                }
                finally
                {
                    // Because this runs in a finally, the prompt is also offered when
                    // GetFreshAccessToken throws; that exception then reaches the outer catch. The
                    // prompt appears only for a user session that failed to refresh, and only when
                    // no prompt was answered in the last 10 seconds.
                    if (!hasRequiredTokens && OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials && PopUpNotShownRecently())
                    {

                        bool shouldReconnect = await _pageDialogService.DisplayAlertAsync("Session expirée", "Veuillez vous reconnecter pour disposer de toutes les fonctionnalitées.", "Se connecter", "Plus tard");
                        //Si on revient de la connexion dans un certain temps on ne relance pas le popup (problème de multiple popup)
                        _timerToAvoidMultipleRequest = DateTime.Now.AddSeconds(10);
                        if (shouldReconnect)
                        {
                            // If the login fails, an application token is fetched and
                            // OnDisconnected is raised, and the method still returns false.
                            var isAuthenticated = await AuthenticateUser();
                            if (!isAuthenticated)
                            {      
                                await OAuth2TokenStore.GetFreshAccessToken(OAuthConnectionType.ApplicationCredentials);
                                OnDisconnected?.Invoke();
                            }
                            else
                            {
                                //On à réussi à se reconnecter, on indique que le token est bien généré
                                hasRequiredTokens = true;
                            }
                        }
                        else
                        {
                            // Choosing "Plus tard" drops the user session and fetches an
                            // application token, leaving hasRequiredTokens false.
                            Disconnect();
                            await OAuth2TokenStore.GetFreshAccessToken(OAuthConnectionType.ApplicationCredentials);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers see only the returned flag.
                _logService.Logger.Error(ex, "Problème de récupération de token");
            }
            finally
            {
                _semaphoreSlim.Release();
            }
            // True when the refresh succeeded or the user logged in again. Falling back to an
            // application token still returns false.
            return hasRequiredTokens;
        }

        bool PopUpNotShownRecently()
        {
            // True once the time set after the last answer has passed; a prompt answered at time t
            // blocks new prompts until t plus 10 seconds.
            return _timerToAvoidMultipleRequest < DateTime.Now;
        }

        /// <summary>
        /// Authentifie l'utisateur via le Provider
        /// </summary>
        /// <param name="authWebViewHeaderParameters">Paramètres d'en-tête de la vue d'authentification</param>
        /// <returns></returns>
        public async Task<bool> AuthenticateUser(AuthWebViewHeaderParameters authWebViewHeaderParameters = null)
        {

            DialogParameters dialogParameters = new DialogParameters();
            dialogParameters.Add(nameof(AuthWebViewHeaderParameters), authWebViewHeaderParameters);
            // The dialog receives the token store itself. The outcome is later judged by whether
            // the store's AuthorizationCode was set.
            dialogParameters.Add("OAuth2Credentials", OAuth2TokenStore);

            // Clears the earlier user tokens first, so a null AuthorizationCode after the dialog
            // means the login did not complete.
            Disconnect();
            bool allTokenExist = false;
            // Semaphore à activer une fois que l'authentification est réalisée
            _dialogService.ShowDialog("AuthWebView", dialogParameters, AuthWebViewCallBack);
            // Awaits the dialog's close callback through the event before reading the outcome.
            var successReturnFromWebView = await MyThreadBlockerUntillEventCallBackIsCalled();
            if(successReturnFromWebView)
            {
                allTokenExist = await OAuth2TokenStore.SetRefreshAndAuthUSERAutentifiedTokens();
            }

            // Only a code from the web view together with a completed token exchange switches the
            // store to user credentials and saves that mode.
            if (successReturnFromWebView & allTokenExist)
            {
                OAuth2TokenStore.OAuthConnectionType = OAuthConnectionType.UserCredentials;
                _storageService.SaveSecureObject(nameof(OAuthConnectionType), OAuth2TokenStore.OAuthConnectionType);
                OnConnectionSucceeded?.Invoke();
                return true;
            }
            else
            {
                // Any failure leaves the service in application mode with the user tokens cleared.
                Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Saves application mode, clears the code and tokens, raises OnDisconnected, then clears
        /// user info, so OnDisconnected handlers run before ClearUserInfo.
        /// </summary>
        public void Disconnect()
        {
            //On repasse en mode Application
            OAuth2TokenStore.OAuthConnectionType = OAuthConnectionType.ApplicationCredentials;
            _storageService.SaveSecureObject(nameof(OAuthConnectionType), (OAuth2TokenStore.OAuthConnectionType));
            OAuth2TokenStore.AuthorizationCode = null;
            OAuth2TokenStore.RefreshToken = null;
            OAuth2TokenStore.AccessToken = null;
            OnDisconnected?.Invoke();
            OAuth2TokenStore.ClearUserInfo();

        }

        #endregion

        #region private methods

        private async Task<bool> MyThreadBlockerUntillEventCallBackIsCalled()
        {
            // WaitOne blocks a thread-pool thread instead of the caller's thread, and waits with
            // no timeout until Set is called.
            await Task.Run(Semaphore.WaitOne);

            // The dialog result is not used; success depends only on a non-null AuthorizationCode.
            return OAuth2TokenStore.AuthorizationCode != null;
        }

        /// <summary>
        /// Releases the waiting authentication flow, then raises OnDialogClosed.
        /// </summary>
        private void AuthWebViewCallBack(IDialogResult obj)
        {
            Semaphore.Set();
            OnDialogClosed?.Invoke();
        }

        #endregion
    }
}
