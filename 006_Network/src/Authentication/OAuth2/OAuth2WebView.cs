/*
 * Shows a sign-in page in a WebView and catches the redirect that carries the authorization code.
 * NavigateToAuthentication sets Source to the URL that the token store generates. Every navigation
 * then passes through the Navigating handler, which lets each page load until a URL starts with
 * the configured redirect URI. It cancels that load, stores the query's "code" value and raises
 * OnAuthorizationCodeReceived. ConnectionService must be set before navigation starts, since both
 * steps read it.
 */
using System;
using Flurl;
using Network.Services.ConnectionService;
using Xamarin.Forms;

namespace Network.Authentication.OAuth2
{
    /// <summary>
    /// WebView de connexion : affiche la page d'authentification et récupère le code d'autorisation
    /// au retour sur l'URI de redirection
    /// </summary>
    public class OAuth2WebView : WebView
    {
        private string _authorizationCode;

        public OAuth2WebView()
        {
            Navigating += OAuth2WebView_Navigating;
        }

        public IConnectionService ConnectionService { get; set; }

        public string AuthorizationCode
        {
            get { return _authorizationCode; }
            private set { _authorizationCode = value; OnPropertyChanged(nameof(AuthorizationCode)); }
        }

        public event EventHandler OnAuthorizationCodeReceived;

        public void NavigateToAuthentication()
        {
            Source = ConnectionService.OAuth2TokenStore.GenerateWebViewAuthorizationUrl().ToString();
        }

        void OAuth2WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (!e.Url.StartsWith(ConnectionService.OAuth2TokenStore.OAuth2Configuration.RedirectUri))
                return;

            e.Cancel = true;
            AuthorizationCode = new Url(e.Url).QueryParams["code"]?.ToString();
            OnAuthorizationCodeReceived?.Invoke(this, EventArgs.Empty);
        }
    }
}
