/*
 * JSON shape of the SOCLE.SSLPinning parameter: a list of URL and public key pairs.
 */
namespace Network.Services.SSLPinningService
{
    public class SSLPinningConfiguration
    {
        public Sslpinning[] SSLPinning { get; set; }
    }

    public class Sslpinning
    {
        public string Url { get; set; }
        public string PublicKey { get; set; }

    }
}
