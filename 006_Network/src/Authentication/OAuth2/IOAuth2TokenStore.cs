/*
 * Contract for a store that holds OAuth2 authorization, access and refresh token details, the
 * configuration and the connection type, and builds a web-view authorization URL.
 */
using System.Threading.Tasks;
using Flurl;
using Network.Authentication.OAuth2.Enumerations;

namespace Network.Authentication.OAuth2
{
    public interface IOAuth2TokenStore
    {
        Url GenerateWebViewAuthorizationUrl();
        TokenInfos AccessToken { get; set; }
        TokenInfos AuthorizationCode { get; set; }
        OAuth2Configuration OAuth2Configuration { get; set; }
        OAuthConnectionType OAuthConnectionType { get; set; }
        TokenInfos RefreshToken { get; set; }

        /// <summary>
        /// Asynchronously returns information about the user.
        /// </summary>
        Task<UserInfo> GetUserInfo();
    }
}
