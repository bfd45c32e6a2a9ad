/*
 * A Prism dialog view model for an OAuth2 authorization web view with an optional HTML header
 * above it. OnDialogOpened reads the header settings and a token store from the dialog parameters.
 * When the view reports an authorization code, the command writes it into that store object and
 * raises RequestClose. The back command closes the dialog without setting a code. Tapping the
 * header opens the stored redirect URI in the system browser.
 */
using System;
using Network.Authentication.OAuth2;
using Network.Enumerations;
using Network.Services.ConnectionService;
using Network.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;
using Serilog;
using Utilities.AOP.SafeCommand;
using Xamarin.Essentials;
using Xamarin.Forms;
using Utilities.Services;

namespace Network.Dialogs.AuthWebViewDialog
{
    public class AuthWebViewModel : ViewModelBase, IDialogAware
    {
        #region Fields
        private IConnectionService _connectionService;
        private OAuth2TokenStore _oAuth2Credentials;
        private AuthWebViewHeaderParameters _authWebViewHeaderParameters;
        private HtmlWebViewSource _headerHtml;
        private DelegateCommand _backButtonCommand;
        private DelegateCommand _headerTapped;
        int headerHeightRequest;
        bool isHeaderVisible;
        private DelegateCommand<string> _AuthorizationCodeReceived;
        #endregion

        #region Lifecycle
        public AuthWebViewModel (INavigationService navigationService, IConnectionService connectionService)
        : base (navigationService)
        {
            _connectionService = connectionService;
        }
        #endregion

        #region Properties
        public OAuth2TokenStore OAuth2Credentials
        {
            get { return _oAuth2Credentials; }
            set { SetProperty (ref _oAuth2Credentials, value); }
        }

        public HtmlWebViewSource HeaderHTML
        {
            get
            {
                return _headerHtml;
            }

            set
            {
                SetProperty (ref _headerHtml, value);
                // Any assignment shows the header, even one whose Html is empty, and no code in
                // this class hides it again.
                IsHeaderVisible = true;
            }
        }

        public DelegateCommand BackButtonCommand =>
        _backButtonCommand ??
        (_backButtonCommand = new DelegateCommand (ExecuteBackButtonCommand));


        [SafeCommand]
        void ExecuteBackButtonCommand ()
        {
            try
            {
                // If no handler is subscribed, Invoke throws; the catch logs this and the dialog
                // stays open.
                RequestClose.Invoke (new DialogParameters ());
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error (e, "Problème de fermeture de la WebView d'authentification");
            }
        }

        public DelegateCommand HeaderTappedCommand =>
        _headerTapped ??
        (_headerTapped = new DelegateCommand (ExecuteHeaderTappedCommand));


        [SafeCommand]
        void ExecuteHeaderTappedCommand ()
        {
            // The null-conditional covers a dialog opened without header parameters, and then the
            // tap does nothing.
            if (!string.IsNullOrEmpty (_authWebViewHeaderParameters?.RedirectURI))
            {
                // The task is discarded, so the command returns without waiting for the browser to
                // open.
                _ = Browser.OpenAsync (_authWebViewHeaderParameters.RedirectURI);
            }
        }

        public int HeaderHeightRequest
        {
            set
            {
                _ = SetProperty (ref headerHeightRequest, value);
            }
            get
            {
                return headerHeightRequest;
            }

        }

        public bool IsHeaderVisible
        {
            set
            {
                _ = SetProperty (ref isHeaderVisible, value);
            }
            get
            {
                return isHeaderVisible;
            }
        }

        public DelegateCommand<string> AuthorizationCodeReceivedCommand =>
            _AuthorizationCodeReceived ??
            (_AuthorizationCodeReceived = new DelegateCommand<string> (AuthorizationCodeReceived));


        [SafeCommand]
        void AuthorizationCodeReceived (string AuthorizationCode)
        {
            try
            {
                // If no store was passed when the dialog opened, this assignment throws, the empty
                // catch swallows it, and the dialog is not closed.
                OAuth2Credentials.AuthorizationCode = new TokenInfos { TokenType = TokenType.Authorization, TokenValue = AuthorizationCode };
                RequestClose.Invoke (new DialogParameters ());
            }
            catch (Exception)
            {
            }
        }

        public DelegateCommand CloseCommand { get; }
        #endregion

        #region IDialogAware
        public event Action<IDialogParameters> RequestClose;

        /// <summary>
        /// Always true, so back gestures and programmatic closes are never blocked.
        /// </summary>
        public bool CanCloseDialog () => true;
        public void OnDialogClosed () { }
        #endregion

        #region Functions
        public void OnDialogOpened (IDialogParameters parameters)
        {
            // A missing key leaves the out variable null, which skips the header setup below.
            parameters.TryGetValue ("AuthWebViewHeaderParameters", out AuthWebViewHeaderParameters authWebViewHeaderParameters);

            if (authWebViewHeaderParameters != null)
            {
                // The height is set before HeaderHTML because setting HeaderHTML makes the header
                // visible.
                HeaderHeightRequest = authWebViewHeaderParameters.HeaderHeightRequest;
                HeaderHTML = new HtmlWebViewSource ()
                {
                    Html = authWebViewHeaderParameters.HeaderHTML
                };

                // Kept for ExecuteHeaderTappedCommand, which reads RedirectURI from it later.
                _authWebViewHeaderParameters = authWebViewHeaderParameters;
            }

            // This is assigned even when the key is absent, so the store becomes null and a later
            // authorization code cannot be recorded.
            parameters.TryGetValue ("OAuth2Credentials", out OAuth2TokenStore OAuth2Credentials);
            this.OAuth2Credentials = OAuth2Credentials;
        }
        #endregion
    }
}
