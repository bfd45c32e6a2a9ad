/*
 * Creates an OAuth2TokenStore whose endpoints, client id and secret, redirect URI and scope are
 * each read from a configuration parameter under the "SOCLE.OAuth2." prefix. The store starts with
 * no tokens and connection type left at its default.
 */
using Network.Enumerations;
using Utilities.Services;

namespace Network.Authentication.OAuth2
{
    public static class OAuth2TokenStoreFactory
    {
        /// <summary>
        /// Construit le magasin de tokens à partir des paramètres OAuth2 de la configuration
        /// </summary>
        public static OAuth2TokenStore GenerateOAuth2TokenStoreFromVALTERENType(VALTERENAuthorizationType authorizationType)
        {
            var configuration = UtilitiesServicesLocator.ConfigurationService;
            // Values are read once here. Later configuration changes do not reach a store that
            // already exists.
            return new OAuth2TokenStore(new OAuth2Configuration
            {
                AuthorizationUrl = configuration.GetParameter("SOCLE.OAuth2.AuthorizationUrl"),
                TokenUrl = configuration.GetParameter("SOCLE.OAuth2.TokenUrl"),
                UserInfoUrl = configuration.GetParameter("SOCLE.OAuth2.UserInfoUrl"),
                ClientId = configuration.GetParameter("SOCLE.OAuth2.ClientId"),
                ClientSecret = configuration.GetParameter("SOCLE.OAuth2.ClientSecret"),
                RedirectUri = configuration.GetParameter("SOCLE.OAuth2.RedirectUri"),
                Scope = configuration.GetParameter("SOCLE.OAuth2.Scope")
            });
        }
    }
}
