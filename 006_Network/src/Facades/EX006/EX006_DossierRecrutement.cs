/*
 * Wraps the recruiter dossier REST endpoints. Each static method builds a URL from a URLFacades
 * constant, sometimes replacing a placeholder or appending an id, then awaits OAuthConnectAsync on
 * it to get a request. It adds an Accept: application/json header and sends the call through
 * Flurl. Reads deserialize JSON into the types of Modele_EX006, while writes return either a bool
 * from the response's success flag or its raw status code. Only GetElementsRecrutement and
 * PostAjoutProfilAuDossier turn exceptions into a null result; every other method lets them reach
 * the caller. The methods share no state, so they can be called in any order.
 */
using Configuration.Network.Constants.Facades;
using Flurl.Http;
using Network.ExtensionMethods;
using Network.Facades.EX006;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Network.Facades.EX006
{
    /// <summary>
    /// Request body for PostCreeDossier: its single nom property becomes the only field of the JSON
    /// sent to create a dossier.
    /// </summary>
    public class Nom
    {
        public string nom { get; set; }
    }
    /// <summary>
    /// Every method passes askUserToFillCredentialsIfSessionExpired unchanged to OAuthConnectAsync,
    /// and all of them default it to true.
    /// </summary>
    public static class EX006_DossierRecrutement 
    {

        /// <summary>
        /// Get all dossiers
        /// </summary>
        public static async Task<List<Dossier>> GetDossiersRecruteur(bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // No CancellationToken is accepted, so the caller cannot cancel this call, and any
            // failure reaches the caller as an exception.
            var resource = URLFacades.URL_EX006_RECUPERATION_DOSSIERS;
            var request = await resource.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);
          
            return await request.WithHeader("Accept", "application/json")
                .GetJsonAsync<List<Dossier>>();
        }

          /// <summary>
        /// Get all element in all dossiers
        /// </summary>
        public static async Task<List<ElementRecrutement>> GetElementsRecrutement(bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The catch below swallows any exception, whether it comes from OAuthConnectAsync, the
            // request or JSON parsing. Callers must therefore read null as "could not load",
            // distinct from an empty list.
            try
            {
                var resource = URLFacades.URL_EX006_ELEMENTS_RECRUTEMENT;
                var request = await resource.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

                return await request.WithHeader("Accept", "application/json")
                .GetJsonAsync<List<ElementRecrutement>>();
            }
            catch(Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Ajout de profil au dossier
        /// </summary>
        public static async Task<List<ElementRecrutementLight>> PostAjoutProfilAuDossier(string idDossier, CarteDeVisitePourDeplacement carteDeVisitePourDeplacement, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            try
            {
                // idDossier is inserted as is, without URL encoding, in place of every <IDDOSSIER>
                // occurrence; for example, "42" simply takes the placeholder's place.
                string url = URLFacades.URL_EX006_AJOUT_ELEMENT_A_UN_DOSSIER.Replace("<IDDOSSIER>", idDossier);
                var request = await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);
                // The catch also covers cancellation, so an OperationCanceledException raised
                // through token ends up as null, the same as any other failure.
                return await request.WithHeader("Accept", @"application/json")
                .PostJsonAsync(carteDeVisitePourDeplacement, token).ReceiveJson<List<ElementRecrutementLight>>();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Suppression de profil d'un dossier
        /// </summary>
        public static async Task<bool> PutSupprimerProfilAuDossier(string idDossier, ListIdTec listIdTec, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Unlike the add call, there is no try/catch here, so a thrown exception reaches the
            // caller; only a response that is actually returned is reduced to its success flag.
            string url = URLFacades.URL_EX006_SUPRESSION_ELEMENT_A_UN_DOSSIER.Replace("<IDDOSSIER>", idDossier);
            var request = await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);
            var result = await request.WithHeader("Accept", @"application/json")
                .PutJsonAsync(listIdTec, token);

            // True for a 2xx status code, false for any other status on a returned response.
            return result.IsSuccessStatusCode;
        }

        /// <summary>
        /// Recuperation de l'ensemble des profils d'un dossier
        /// </summary>
        public static async Task<ContenuDossier> GetProfilsDeDossier(string idDossier, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // Returns the same ContenuDossier shape as GetPropositionSansOffre,
            // GetProposalLinkedToOffer and GetPromotionProfils.
            string url = URLFacades.URL_EX006_VISUALISATION_ELEMENT_DOSSIER.Replace("<IDDOSSIER>", idDossier);
            var request = await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", @"application/json")
                .GetJsonAsync<ContenuDossier>(token);

        }

        /// <summary>
        /// Cree un dossier
        /// </summary>
        public static async Task<bool> PostCreeDossier(Nom nomDossier, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The constant is used as is, with no placeholder, so the dossier name travels only in
            // the JSON body.
            var request = await URLFacades.URL_EX006_CREATION_DOSSIER.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            var result = await request.WithHeader("Accept", @"application/json").PostJsonAsync(nomDossier, token);
            return result.IsSuccessStatusCode;


        }

        
        /// <summary>
        /// Récupération des propositions sans offre
        /// </summary>
        public static async Task<ContenuDossier> GetPropositionSansOffre(CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // token defaults to CancellationToken.None here, so callers may omit it.
            var request = await URLFacades.URL_EX006_LISTE_PROPOSITION_SANS_OFFRE.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", @"application/json")
                .GetJsonAsync<ContenuDossier>(token);

        }

        /// <summary>
        /// Recuperation de la liste des propostion attachées à une offre
        /// </summary>
        public static async Task<ContenuDossier> GetProposalLinkedToOffer(string idOffer, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The offer id fills <IDOFFRE>, not <IDDOSSIER>; it is a string, like Offre.cleOffre
            // and ElementRecrutement.idOffre.
            var url = URLFacades.URL_EX006_DETAIL_OFFRE.Replace("<IDOFFRE>", idOffer);
            var request = await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", @"application/json")
                .GetJsonAsync<ContenuDossier>(token);

        }

        /// <summary>
        /// Get all offer
        /// </summary>
        public static async Task<List<Offre>> GetOffres(CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            var request = await URLFacades.URL_EX006_OFFRES.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", @"application/json")
                .GetJsonAsync<List<Offre>>(token);
        }


        /// <summary>
        /// Récupération des profils promus par l'entreprise
        /// </summary>
        public static async Task<ContenuDossier> GetPromotionProfils(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            var request = await URLFacades.URL_EX006_PROMOTION_PROFILS.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", @"application/json")
                .GetJsonAsync<ContenuDossier>(token);
        }


        /// <summary>
        /// Renomme un dossier
        /// </summary>
        public static async Task<HttpStatusCode> PutRenommerDossier(string idDossier, string nomDossier, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The new name is percent-encoded and appended after the URL that already holds the
            // id; for example, "Mon dossier" becomes "Mon%20dossier". A null name makes
            // Uri.EscapeDataString throw before any request is sent.
            var url = URLFacades.URL_EX006_RENOMME_DOSSIER.Replace("<IDDOSSIER>", idDossier) + Uri.EscapeDataString(nomDossier);
            var request = await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            // The PUT carries null content, so no body is sent and the new name is carried only by
            // the URL.
            var result = await request.WithHeader("Accept", @"application/json")
                .PutAsync(null, token);

            // Returns the raw status instead of a bool, so callers can tell specific outcomes
            // apart.
            return result.StatusCode;
        }

        /// <summary>
        /// Supprime un dossier
        /// </summary>
        public static async Task<HttpStatusCode> DeleteSuprimerDossier(string idDossier, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The id is appended to the end of the constant rather than replacing a placeholder,
            // so the constant must end exactly where the id belongs.
            var request = await (URLFacades.URL_EX006_SUPRIMER_DOSSIER + idDossier).OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);
            var result = await request.WithHeader("Accept", @"application/json")
                .DeleteAsync(token);


            return result.StatusCode;
        }

    }
}
