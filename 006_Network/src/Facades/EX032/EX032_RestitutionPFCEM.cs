/*
 * Wraps the EX032 REST endpoints for profile search, subscriptions (abonnements), reference lists,
 * file download and mobility labels, and declares the JSON models they exchange. Each method
 * builds its URL from a URLFacades constant, either by appending path segments or by replacing
 * angle-bracket placeholders. It then awaits OAuthConnectAsync with the caller's
 * askUserToFillCredentialsIfSessionExpired flag to get a request, adds headers, and sends and
 * deserializes through Flurl. The class keeps no state, so the methods can be called in any order.
 * Only PostSearchProfilFromCriteria and GetMobilityText turn failures into null; the other methods
 * let exceptions reach the caller.
 */
using Configuration.Network.Constants.Facades;
using Network.Facades.EX032.Models;
using Network.Facades.EX018;
using Flurl.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Network.ExtensionMethods;
using Flurl;
using Utilities.Services;

namespace Network.Facades.EX032
{
    /// <summary>
    /// A static facade with no fields. The nested classes are the subscription models, and the item
    /// types used in the criteria lists are declared at namespace level below.
    /// </summary>
    public static class EX032_RestitutionPFCEM
    {
        /// <summary>
        /// Récupérer les acteurs correspondant aux critères de recherche
        /// </summary>
        /// <param name="searchParams">criteres rechercher : domaine</param>
        /// <param name="token">Token de cancelation pour la tache</param>
        /// <returns></returns>                
        public static async Task<SearchResult> PostSearchProfilFromCriteria(SearchQueryParameters searchParams, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            try
            {
                // OAuthConnectAsync is awaited first because the headers and the POST are chained
                // on the request it yields. The outer await covers both the send and the reading
                // of the SearchResult body.
                return await (await URLFacades.URL_EX032_SEARCH_CRITERIA
                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                    .WithHeader("Accept", "application/json")
                    .WithHeader("pfc-code-acteur", "REC")
                    .PostJsonAsync(searchParams, token).ReceiveJson<SearchResult>();
            }
            catch(TaskCanceledException ex)
            {
                // A TaskCanceledException, for example from the token, returns null without any
                // logging, so callers must treat null as "no result".
                return null;
            }
            catch (FlurlHttpException ex)
            {
                // Flurl wraps failures in FlurlHttpException. When the inner exception is a
                // TaskCanceledException, null is returned silently; otherwise a warning is logged
                // first.
                if (ex.InnerException?.GetType() != typeof(TaskCanceledException))
                    UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Recherche annulée");             
                return null;
            }
            catch (Exception ex)
            {
                // Every exception not caught above is logged as an error, so failures reach the
                // caller of this method only as null.
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de récupération du résultat de recherche");                
                return null;
            }
        }

        /// <summary>
        /// Posts the identifier pairs as a JSON array and reads back a list of Profil. There is no
        /// try/catch here, so cancellation and HTTP errors propagate, and the token defaults to
        /// none.
        /// </summary>
        public static async Task<List<Profil>> PostSearchProfilFromListIdRCI(List<IdRciIdCarteVisite> listIds, CancellationToken token = default (CancellationToken), bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX032_SEARCH_PROFILS
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .PostJsonAsync(listIds, token).ReceiveJson<List<Profil>>();
        }

        public static async Task<bool> PostReportProfil(ReportProfil reportProfil, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Only the response's IsSuccessStatusCode is returned; exceptions raised while
            // connecting or sending are not caught here.
            var r = await (await URLFacades.URL_EX032_REPORT_PROFIL
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .PostJsonAsync(reportProfil, token);
            return r.IsSuccessStatusCode;
        }

        
        public static async Task<bool> PutCompteurProfilIDRCI(string idRci, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Every occurrence of <IDRCIPROFIL> in the template is replaced by idRci.
            var url = URLFacades.URL_EX032_LIRE_PROFIL.Replace("<IDRCIPROFIL>", idRci);
            // The PUT payload is an empty string serialized as JSON, and only the response's
            // success flag is returned.
            var r = await (await url
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .PutJsonAsync("", token);
            return r.IsSuccessStatusCode;
        }

        /// <summary>
        /// Récupérer les abonnemnts du compte utilisateur
        /// </summary>
        /// <param name="token">Token de cancelation pour la tache</param>
        /// <returns> </returns>  
        public static async Task<List<Abonnement>> GetAbonnements(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Unlike every other request in this class, this one sends only the Accept header,
            // without pfc-code-acteur.
            return await (await URLFacades.URL_EX032_ABONNEMENTS
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .GetJsonAsync<List<Abonnement>>(token);
        }
        public static async Task<Abonnement> GetAbonnement(string idAbonnement, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The item URL is the collection URL plus a slash and the identifier, appended as is;
            // for example, idAbonnement "42" gives URL_EX032_ABONNEMENTS + "/42".
            var url = URLFacades.URL_EX032_ABONNEMENTS + "/" + idAbonnement;
            return await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .GetJsonAsync<Abonnement>(token);
        }

        /// <summary>
        /// Récupérer les profils d'un abonnement
        /// </summary>
        /// <param name="parametres">Paramètres obligatoire</param>        
        /// <param name="token">Token de cancelation pour la tache</param>
        /// <returns> </returns>  
        public static async Task<SearchResult> PostProfilsAbonnementId(string idAbonnement, ParametrePostResultatsAbonnementObligatoire parametres, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Uses the same item URL as GetAbonnement with "/profils" added, so "42" gives
            // .../42/profils. The mandatory parameters travel in the POST body, and the answer has
            // the same SearchResult shape as the criteria search.
            var url = URLFacades.URL_EX032_ABONNEMENTS + "/" + idAbonnement + "/profils";
            return await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .PostJsonAsync(parametres, token).ReceiveJson<SearchResult>();
        }

        /// <summary>
        /// Récupérer les reférences SDR pour l'utilisation de Liste Deroulante
        /// </summary>   
        /// <param name="token">Token de cancelation pour la tache</param>
        /// <returns> </returns>  
        public static async Task<ReferenceSDR> GetReferenceSDR(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            // Takes no input besides the token, and like the search calls it does not prompt for
            // credentials by default.
            return await (await URLFacades.URL_EX032_REFERENCE_SDR
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .GetJsonAsync<ReferenceSDR>(token);
        }

        

        public static async Task<bool> DelSuprimeAbonement(string idAbonnement, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            // Sends DELETE to the same item URL that GetAbonnement reads and returns only whether
            // the status code was a success.
            var url = URLFacades.URL_EX032_ABONNEMENTS + "/" + idAbonnement;
            var r = await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .DeleteAsync(token);
            return r.IsSuccessStatusCode;
        }


        public static async Task<bool> PutSwitchPushAbonement(string idAbonnement, bool desiredState, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Fills the two placeholders in turn. bool.ToString() yields "True" or "False", so a
            // desiredState of true puts "True" into the URL.
            var url = URLFacades.URL_EX032_ACTIVATE_PUSH.Replace("<IDABONNEMENT>", idAbonnement);
            url = url.Replace("<DESIREDSTATE>", desiredState.ToString());
            // The PUT has null content, so the desired state travels only in the URL.
            var r = await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .PutAsync(null, token);
            return r.IsSuccessStatusCode;
        }

        /// <summary>
        /// Builds the URL by replacing &lt;IDRCIPROFIL&gt; and then &lt;IDGED&gt;, and returns the
        /// response body as a stream.
        /// </summary>
        public static async Task<System.IO.Stream> GetDownloadFile(string idRci, string idDoc, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            var url = URLFacades.URL_EX032_DOWNLOAD_FILE.Replace("<IDRCIPROFIL>", idRci);
            url = url.Replace("<IDGED>", idDoc);
            return await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .GetStreamAsync(token);
        }
        /// <summary>
        /// Uses the same URL as GetDownloadFile but reads the whole body into a byte array.
        /// </summary>
        public static async Task<byte[]> GetDownloadFileByteArray(string idRci, string idDoc, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            var url = URLFacades.URL_EX032_DOWNLOAD_FILE.Replace("<IDRCIPROFIL>", idRci);
            url = url.Replace("<IDGED>", idDoc);
            return await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .GetBytesAsync(token);
        }

        public static async Task<Abonnement> PostCreeAbonnement(Abonnement ParamettreAbonnement, bool desiredState, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {            
            // Posts the subscription as JSON to the collection URL and returns the Abonnement
            // deserialized from the response.
            return await (await URLFacades.URL_EX032_ABONNEMENTS
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .WithHeader("pfc-code-acteur", "REC")
                .PostJsonAsync(ParamettreAbonnement, token).ReceiveJson<Abonnement>();
        }

        public static async Task<MobilityNames> GetMobilityText(EX018.Lieu lieu, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            try
            {
                // If lieu is null, the exception is thrown inside the try. Like any failure here,
                // it is logged as a warning and the method returns null.
                var url = URLFacades.URL_EX032_MOBILITY_LABEL.Replace("<CODE>", lieu.code);
                url = url.Replace("<TYPELIEU>", lieu.typeLieu);
                return await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                    .WithHeader("Accept", "application/json")
                    .WithHeader("pfc-code-acteur", "REC")
                    .GetJsonAsync<MobilityNames>(token);
            }
            catch(Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur lors de la récupération des libelles de mobilité");
                return null;
            }
        }

        /// <summary>
        /// Subscription model, used as the request body of PostCreeAbonnement and as the
        /// deserialized answer of GetAbonnement and PostCreeAbonnement.
        /// </summary>
        public class Abonnement
        {
            public int idAboProfil { get; set; }
            public string nom { get; set; }
            public Identiteabonnement identiteAbonnement { get; set; }
            public Infosabonnement infosAbonnement { get; set; }
            public Criteresrechercheabo criteresRechercheAbo { get; set; }
            public Resultatabonnement resultatAbonnement { get; set; }

        }

        /// <summary>
        /// Saved search criteria of a subscription. Members typed as object accept any JSON value,
        /// which Newtonsoft reads into a primitive or a JToken.
        /// </summary>
        public class Criteresrechercheabo
        {
            public string tagMetier { get; set; }
            public bool motsClesStrictes { get; set; }
            public List<Formation> listeFormations { get; set; }
            public List<Langue> listeLangues { get; set; }
            public List<MotsCles> listeMotscles { get; set; }
            public List<Permis> listePermis { get; set; }
            public List<LieuAbonement> listeLieux { get; set; }
            public List<Filtre> listeFiltres { get; set; }
            public string idTypeContrat { get; set; }
            public object libelleTypeContrat { get; set; }
            public List<string> experienceMin { get; set; }
            public object disponibilite { get; set; }
            /// <summary>
            /// Nullable, so a missing or null duration stays null instead of becoming 0.
            /// </summary>
            public Nullable<double> dureeContrat { get; set; }
            public Nullable<int> dureeHebdomadaire { get; set; }
            public object motsCles { get; set; }
        }

        public class Identiteabonnement
        {
            public int idEmpl { get; set; }
            public int idRCE { get; set; }
        }

        public class Infosabonnement
        {
            /// <summary>
            /// These DateTime fields are not nullable, so a field absent from the JSON keeps
            /// DateTime.MinValue.
            /// </summary>
            public DateTime dateCreation { get; set; }
            public DateTime dateConsultation { get; set; }
            public DateTime dateDerniereRecherche { get; set; }
            public DateTime dateFin { get; set; }
            public DateTime dateProrogation { get; set; }
            public bool flagProrogation { get; set; }
            public bool flagMailActif { get; set; }
            public bool flagPushActif { get; set; }
            public bool etat { get; set; }
            public DateTime dateDerniereDesactivation { get; set; }
            public DateTime dateModification { get; set; }
            public DateTime dateSuppression { get; set; }
            public object origineSuppression { get; set; }
            public bool flagMailAEnvoyer { get; set; }
        }
        public class Listefiltre
        {
            public string nomFiltre { get; set; }
            public string[] valeurs { get; set; }
        }

        /// <summary>
        /// Counters and profiles of a subscription's results. listeProfils is untyped, so its
        /// elements come back as JSON tokens, not as Profil objects.
        /// </summary>
        public class Resultatabonnement
        {
            public int nbEmbauche { get; set; }
            public int nbCVsLus { get; set; }
            public int nbCVsLusProp { get; set; }
            public int nbCVsNonLus { get; set; }
            public object[] listeProfils { get; set; }
        }

        /// <summary>
        /// Labels returned by GetMobilityText; any label the server omits stays null.
        /// </summary>
        public class MobilityNames
        {
            public string libelleCommune { get; set; }
            public string libelleDepartement { get; set; }
            public string libelleRegion { get; set; }
        }


    }

    /// <summary>
    /// Training criterion item. idDomaineFormation stays null when absent, while numOrdreFormation
    /// defaults to 0.
    /// </summary>
    public class Formation
    {
        public Nullable<int> idDomaineFormation { get; set; }
        public string libelleDomaineFormation { get; set; }
        public bool exige { get; set; }
        public string codeNiveau { get; set; }
        public int numOrdreFormation { get; set; }
    }

    public class Langue
    {
        public string codeLangue { get; set; }
        public string libelleLangue { get; set; }
        public Nullable<int> codeNiveau { get; set; }
        public bool exige { get; set; }
        public int numOrdreLangue { get; set; }
    }

    public class LieuAbonement
    {
        public string code { get; set; }
        public string libelle { get; set; }
        public string type { get; set; }
    }

    public class MotsCles
    {
        public string tagMotCle { get; set; }
        public int numOrdre { get; set; }
        public string typeMotCle { get; set; }
    }

    public class Permis
    {
        public string code { get; set; }
        public string libelle { get; set; }
        public bool exige { get; set; }
        public int numOrdrePermis { get; set; }
    }

    /// <summary>
    /// Identifier pair posted by PostSearchProfilFromListIdRCI. idCarteVisite may be null, which
    /// Newtonsoft writes as a JSON null under default settings.
    /// </summary>
    public class IdRciIdCarteVisite
    {
        public long idRci { get; set; }
        public Nullable<long> idCarteVisite { get; set; }
    }
}
