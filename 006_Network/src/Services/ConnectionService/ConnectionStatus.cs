/*
 * Pairs an OAuth connection type with a connected flag, the payload of StatusChanged.
 */
using Network.Authentication.OAuth2.Enumerations;

namespace Network.Services.ConnectionService
{
    public class ConnectionStatus
    {
        public OAuthConnectionType ConnectionType { get; set; }
        public bool IsConnected { get; set; }
    }
}
