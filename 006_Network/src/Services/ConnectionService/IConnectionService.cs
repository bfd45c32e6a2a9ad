/*
 * Contract of the connection service: lifecycle events, the default credential type, the token
 * store, and operations to log a user in, fall back to application credentials, and obtain a valid
 * token.
 */
using Network.Authentication.OAuth2.Enumerations;
using Network.Enumerations;
using Network.Authentication.OAuth2;
using Network.Dialogs.AuthWebViewDialog;
using System;
using System.Threading.Tasks;

namespace Network.Services.ConnectionService
{
    public interface IConnectionService
    {
        event Action OnConnecting;
        event Action OnConnectionSucceeded;
        event Action OnConnectionFailed;
        event Action OnDisconnecting;
        event Action OnDisconnected;

        event Action OnDialogClosed;
        event Action<ConnectionStatus> StatusChanged;

        VALTERENAuthorizationType DefaultVALTERENCredentials { get; set; }

        OAuth2TokenStore OAuth2TokenStore { get; set; }

        Task<bool> AuthenticateUser(AuthWebViewHeaderParameters authWebViewHeaderParameters = null);

        void Disconnect();

        /// <summary>
        /// Returns whether tokens for the current connection type were obtained, including after a
        /// reconnection by the user.
        /// </summary>
        Task<bool> TryToGetValidAuthToken();


    }
}
