/*
 * Holds one NetworkAccess value as a settable property.
 */
namespace Network.Services.NetworkService
{
    public class NetworkStatus
    {
        public NetworkStatus()
        {
        }

        public NetworkAccess NetworkAccess { get; set; }
    }
}
