/*
 * Turns a URL string into a Flurl request with the current OAuth2 bearer token attached, after
 * asking the connection service to obtain a valid token.
 */
using Flurl.Http;
using Network.Authentication.OAuth2;
using System;
using System.Threading.Tasks;
using static Network.Services.NetworkServiceLocator;

namespace Network.ExtensionMethods
{
    public static class StringExtensions
    {
        public static async Task<IFlurlRequest> OAuthConnectAsync(this string Uri, bool askUserToFillCredentialsIfSessionExpired = false )
        {
            var hasRequiredTokenForAuth = await ConnectionService.TryToGetValidAuthToken();
            // The exception is thrown only when the caller opts in; otherwise the request is still
            // built with the store's current access token, even though no valid token was
            // confirmed.
            if (askUserToFillCredentialsIfSessionExpired && !hasRequiredTokenForAuth)
            {
                throw new NotAuthenticatedException("Pas authentifié");
            }

            TokenInfos bearerToken = ConnectionService.OAuth2TokenStore.AccessToken;
            return Uri.WithOAuthBearerToken(bearerToken.TokenValue);
        }
    }
}
