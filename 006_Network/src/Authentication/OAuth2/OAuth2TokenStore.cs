/*
 * Keeps the OAuth2 tokens and gets new ones from the token endpoint. Every grant goes through
 * RequestTokens, which posts a form and replaces AccessToken with an expiry computed from
 * expires_in. It replaces RefreshToken only when the response includes one. In the user flow,
 * GenerateWebViewAuthorizationUrl gives the login page; once AuthorizationCode is set,
 * SetRefreshAndAuthUSERAutentifiedTokens exchanges it for tokens. GetFreshAccessToken then serves
 * the cached token or refreshes it. User info is fetched once and kept until ClearUserInfo.
 */
using System;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;
using Network.Authentication.OAuth2.Enumerations;
using Network.Enumerations;
using Network.ExtensionMethods;
using Utilities.Services;

namespace Network.Authentication.OAuth2
{
    public class OAuth2TokenStore : IOAuth2TokenStore
    {
        /// <summary>
        /// Cached user info. It stays null until the first successful fetch.
        /// </summary>
        private UserInfo _userInfo;

        public OAuth2TokenStore(OAuth2Configuration oAuth2Configuration)
        {
            OAuth2Configuration = oAuth2Configuration;
        }

        public TokenInfos AccessToken { get; set; }
        public TokenInfos AuthorizationCode { get; set; }
        public OAuth2Configuration OAuth2Configuration { get; set; }
        public OAuthConnectionType OAuthConnectionType { get; set; }
        public TokenInfos RefreshToken { get; set; }

        /// <summary>
        /// Url de la page d'authentification (demande d'un code d'autorisation)
        /// </summary>
        public Url GenerateWebViewAuthorizationUrl()
        {
            // A new random 16-character state value is generated on every call and is not kept by
            // this class.
            return new Url(OAuth2Configuration.AuthorizationUrl).SetQueryParams(new
            {
                response_type = "code",
                client_id = OAuth2Configuration.ClientId,
                redirect_uri = OAuth2Configuration.RedirectUri,
                scope = OAuth2Configuration.Scope,
                state = new Random().NextString(16)
            });
        }

        /// <summary>
        /// Mode application : token obtenu avec les identifiants de l'application.
        /// Mode utilisateur : token en cache tant qu'il est valide, sinon rafraîchi avec le refresh token.
        /// </summary>
        public async Task<bool> GetFreshAccessToken(OAuthConnectionType connectionType)
        {
            // Any mode other than UserCredentials requests a new client-credentials token on every
            // call, without checking the cached one.
            if (connectionType != OAuthConnectionType.UserCredentials)
            {
                return await RequestTokens(new { grant_type = "client_credentials", client_id = OAuth2Configuration.ClientId, client_secret = OAuth2Configuration.ClientSecret });
            }
            // Example: a token received at 10:00 with expires_in 3600 is reused without any
            // request until 11:00.
            if (AccessToken != null && AccessToken.ExpirationDateTime > DateTime.Now)
            {
                return true;
            }
            // With no refresh token, there is no way to renew silently, so false is returned.
            if (RefreshToken == null)
            {
                return false;
            }
            return await RequestTokens(new { grant_type = "refresh_token", refresh_token = RefreshToken.TokenValue, client_id = OAuth2Configuration.ClientId, client_secret = OAuth2Configuration.ClientSecret });
        }

        /// <summary>
        /// Echange le code d'autorisation contre les tokens de l'utilisateur
        /// </summary>
        public async Task<bool> SetRefreshAndAuthUSERAutentifiedTokens()
        {
            // True only if the exchange succeeded and a refresh token is held afterwards.
            return await RequestTokens(new
            {
                grant_type = "authorization_code",
                code = AuthorizationCode?.TokenValue,
                redirect_uri = OAuth2Configuration.RedirectUri,
                client_id = OAuth2Configuration.ClientId,
                client_secret = OAuth2Configuration.ClientSecret
            }) && RefreshToken != null;
        }

        public async Task<UserInfo> GetUserInfo()
        {
            try
            {
                // On failure the cache stays null, so the next call tries the request again.
                return _userInfo = _userInfo ?? await OAuth2Configuration.UserInfoUrl.WithOAuthBearerToken(AccessToken?.TokenValue).GetJsonAsync<UserInfo>();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur de récupération des informations de l'utilisateur");
                return null;
            }
        }

        public void ClearUserInfo()
        {
            _userInfo = null;
        }

        private async Task<bool> RequestTokens(object form)
        {
            try
            {
                var response = await OAuth2Configuration.TokenUrl.PostUrlEncodedAsync(form).ReceiveJson<OAuth2TokenResponse>();
                // Expiry is measured from the local clock at the moment the response arrives.
                AccessToken = new TokenInfos { TokenType = TokenType.Access, ExpirationDateTime = DateTime.Now.AddSeconds(response.expires_in), TokenValue = response.access_token };
                if (response.refresh_token != null)
                {
                    RefreshToken = new TokenInfos { TokenType = TokenType.Refresh, TokenValue = response.refresh_token };
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whether network, HTTP status or unreadable JSON, is logged and
                // returns false, leaving the existing tokens as they were.
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur de récupération du token");
                return false;
            }
        }
    }
}
