/*
 * Lists the three OAuth connection states, with zero meaning disconnected.
 */
namespace Network.Authentication.OAuth2.Enumerations
{
    public enum OAuthConnectionType
    {
        Disconnected = 0,
        UserCredentials = 1,
        ApplicationCredentials = 2
    }
}
