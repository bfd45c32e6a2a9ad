/*
 * One pinned public key, stored against a normalized https host URL.
 */
namespace Network.Services.SSLPinningService
{
    public class SSLPinningKey
    {
        public SSLPinningKey()
        {
        }

        public string ServerURL { get; set; }
        public string PublicKey { get; set; }
    }
}
