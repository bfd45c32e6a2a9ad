/*
 * Applies per-URL default HTTP headers to Flurl clients. Initialize reads a JSON list from the
 * SOCLE.HTTP-HEADERS.HeadersList parameter and passes each entry to AddHeader. AddHeader,
 * RemoveHeader and UpdateHeader each change the headers of the Flurl client configured for the
 * given URL. They log any exception and return false only when one was thrown.
 */
using System;
using Utilities.Services;
using Flurl.Http;
using Serilog;
using Utilities.Services.ConfigurationService;
using System.Text.Json;
using System.Linq;
namespace Network.Services.HTTPHeadersService
{
    public class FlurlHTTPHeadersService : IHTTPHeadersService
    {
        ILogger Logger => UtilitiesServicesLocator.LogService.Logger;
        IConfigurationService Configuration => UtilitiesServicesLocator.ConfigurationService;

        public void Initialize()
        {
            try
            {
                // Expects JSON such as {"Headers":[{"Url":"...","Key":"X","Value":"1"}]}.
                // System.Text.Json matches these property names case-sensitively by default, so
                // lower-case names leave the properties null. A missing parameter makes
                // Deserialize throw, which is caught and logged below.
                var Heardersconfiguration = JsonSerializer.Deserialize<HeardersConfiguration>(Configuration.GetParameter("SOCLE.HTTP-HEADERS.HeadersList"));
                // Each AddHeader call catches its own failure, so one bad entry does not stop the
                // rest.
                Heardersconfiguration?.Headers?.ToList().ForEach(header => AddHeader(header.Url, header.Key, header.Value));
            } catch (Exception ex) {
                Logger.Error(ex, "HTTPHeaderService, Erreur d'initialisation des Headers");
            }
        }

        public bool AddHeader(string Url, string key, string value)
        {
            try
            {
                FlurlHttp.ConfigureClient(Url, client =>
                {
                    // Overwrites an existing key instead of adding a second value for it.
                    if (client.Headers.ContainsKey(key))

                        client.Headers[key] = value;

                    else

                        client.Headers.Add(key, value);
                });
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Problème d'ajout du Header " + key + " pour l'URL " + Url);
                return false;
            }
        }

        public bool RemoveHeader(string Url, string key)
        {
            try
            {
                FlurlHttp.ConfigureClient(Url, client =>
                {
                    client.Headers.Remove(key);
                });
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Problème de suppression du Header " + key + " pour l'URL " + Url);
                return false;
            }
        }

        public bool UpdateHeader(string Url, string key, string value)
        {
            try
            {
                FlurlHttp.ConfigureClient(Url, client =>
                {
                    client.Headers.Remove(key);
                    client.Headers.Add(key, value);
                });
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Problème d'ajout du Header " + key + " pour l'URL " + Url);
                return false;
            }

        }
    }
}
