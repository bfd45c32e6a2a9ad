/*
 * Contract for SSL pinning: initialization plus checking a certificate against a URL and a public
 * key.
 */
namespace Network.Services.SSLPinningService
{
    public interface ISSLPinningService
    {
        void Initialize();
        bool IsCertificateValid(string URL, string PublicKey);
    }
}
