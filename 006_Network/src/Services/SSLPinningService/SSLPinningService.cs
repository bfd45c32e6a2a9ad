using System;
using System.Linq;
using System.Text.Json;
using Serilog;
using Utilities.Services;
namespace Network.Services.SSLPinningService
{
    internal class SSLPinningService : ISSLPinningService
    {
        public SSLPinningKeyStore SSLPinningKeyStore { get; private set; }

        ILogger _logger = UtilitiesServicesLocator.LogService.Logger;

        public SSLPinningService()
        {
            SSLPinningKeyStore = new SSLPinningKeyStore();
        }

        /// <summary>
        /// Initialiser le service SSLPinning
        /// </summary>
        public void Initialize()
        {
            try {
                var Sslpinningconfiguration = JsonSerializer.Deserialize<SSLPinningConfiguration>(UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.SSLPinning"));
                Sslpinningconfiguration?.SSLPinning?.ToList().ForEach(sslPinning => {
                    // This per-entry catch means a URL the key store rejects skips only that
                    // entry.
                    try {
                        SSLPinningKeyStore.Add(new SSLPinningKey {ServerURL=sslPinning.Url,PublicKey=sslPinning.PublicKey });
                    } catch (Exception ex) {
                        _logger.Error(ex, "SSLPinningService, Erreur d'initialisation du paramètre de " + sslPinning.Url);
                    }
                });
            } catch (Exception ex) {
                _logger.Error(ex, "SSLPinningService, Erreur d'initialisation des paramètres");
            }
        }

        public bool IsCertificateValid(string httpsHost, string publicKey)
        {
            try {
                // Uses an exact string match on the host; with duplicate hosts the first key added
                // wins.
                var publicKeyStored = SSLPinningKeyStore.Where(sslPinninKey => sslPinninKey.ServerURL == httpsHost)?.FirstOrDefault()?.PublicKey;
                // A host with no pinned key, or an empty key, is accepted without comparison.
                if (string.IsNullOrEmpty(publicKeyStored))
                {
                    return true;
                }
                if (publicKeyStored == publicKey)
                {
                    return true;
                }
                else
                {
                    // A mismatch is logged and falls through to false, as does any exception.
                    _logger.Error("Tentative possible d'interception du flux Https ou certificat invalide pour l'URL : " + httpsHost + " Public Key : " + publicKey);
                }
            } catch (Exception ex) {
                _logger.Error(ex, "SSLPinningService, Erreur de vérification du certificat");
            }
            return false;
        }
        
    }

}
