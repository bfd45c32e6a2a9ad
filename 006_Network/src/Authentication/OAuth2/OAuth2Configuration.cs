/*
 * Plain holder for the OAuth2 endpoints, client credentials, redirect URI and scope used by
 * OAuth2TokenStore.
 */
namespace Network.Authentication.OAuth2
{
    public class OAuth2Configuration
    {
        public string AuthorizationUrl { get; set; }
        public string TokenUrl { get; set; }
        public string UserInfoUrl { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string RedirectUri { get; set; }
        public string Scope { get; set; }
    }
}
