using Network.Authentication.OAuth2;
using Network.Dialogs.AuthWebViewDialog;
using System;
using System.Threading.Tasks;

namespace Network.Services.ConnectionService
{
    public interface IConnectionService
    {
        OAuth2TokenStore OAuth2TokenStore { get; set; }

        Task<bool> TryToGetValidAuthToken();

        void Disconnect();

        Task<bool> AuthenticateUser(AuthWebViewHeaderParameters authWebViewHeaderParameters = null);

        event Action OnConnecting;

        event Action OnConnectionFailed;

        event Action OnConnectionSucceeded;

        event Action OnDisconnected;

        event Action OnDisconnecting;

        event Action OnDialogClosed;

        event Action<ConnectionStatus> StatusChanged;
    }
}
