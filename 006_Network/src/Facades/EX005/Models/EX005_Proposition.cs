/*
 * Employer-side calls for propositions, expressions of interest (AMI), candidatures and CV
 * promotions. Each method takes an endpoint from URLFacades, authenticates it through
 * OAuthConnectAsync, adds a JSON Accept header and typeauth "/employeur", then sends the request
 * with Flurl. Fetch and send methods return the deserialized body and let HTTP or authentication
 * errors reach the caller. Retain, reject and extend methods catch every exception and return
 * success as a bool. Path ids are either appended to a base URL or substituted for a placeholder
 * such as <idAmi>.
 */
using Configuration.Network.Constants.Facades;
using Flurl.Http;
using Network.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Network.Facades.EX005.Models
{
    public static class EX005_Proposition
    {
        /// <summary>
        /// GETs the recruiter's contact details; because the credential flag defaults to true, a
        /// missing valid token throws NotAuthenticatedException before any request is sent.
        /// </summary>
        public static async Task<ModaliteContact> GetModaliteContactRecruteur(bool askUserToFillCredentialsIfSessionExpired = true)
        {
            return await (await URLFacades.URL_EX005_MODALITE_CONTACT.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                   .WithHeader("Accept", "application/json")
                                                   .WithHeader("typeauth", "/employeur")
                                                   .GetJsonAsync<ModaliteContact>();
        }

        /// <summary>
        /// POSTs the form as JSON with actor code header REC and deserializes the reply; the
        /// cancellation token applies to the post and not to the authentication step.
        /// </summary>
        public static async Task<ReponseEnvoieProposition> PostEnvoiPropositionSansOffre(FormulairePropositionSansOffre formulaire, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            return await (await URLFacades.URL_EX005_ENVOI_PROPOSITION_SANS_OFFRE.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                   .WithHeader("Accept", "application/json")
                                                   .WithHeader("pfc-code-acteur", "REC")
                                                   .WithHeader("typeauth", "/employeur")
                                                   .PostJsonAsync(formulaire, token)
                                                   .ReceiveJson<ReponseEnvoieProposition>();
        }

        /// <summary>
        /// Same request chain as the other proposal posts, aimed at the 550 endpoint; the form's
        /// subclass adds canal to the offer fields in the body.
        /// </summary>
        public static async Task<ReponseEnvoieProposition> PostEnvoiProposalType550(FormulaireProposition550 formulaire, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            return await (await URLFacades.URL_EX005_ENVOI_PROPOSITION_550.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                   .WithHeader("Accept", "application/json")
                                                   .WithHeader("pfc-code-acteur", "REC")
                                                   .WithHeader("typeauth", "/employeur")
                                                   .PostJsonAsync(formulaire, token)
                                                   .ReceiveJson<ReponseEnvoieProposition>();
        }


        /// <summary>
        /// Sends an offer-linked form, whose body also carries idOffre, through the same header and
        /// JSON chain as the other proposal posts.
        /// </summary>
        public static async Task<ReponseEnvoieProposition> PostEnvoiPropositionAvecOffre(FormulairePropositionAvecOffre formulaire, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            return await (await URLFacades.URL_EX005_ENVOI_PROPOSITION_SANS_OFFRE.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                   .WithHeader("Accept", "application/json")
                                                   .WithHeader("pfc-code-acteur", "REC")
                                                   .WithHeader("typeauth", "/employeur")
                                                   .PostJsonAsync(formulaire, token)
                                                   .ReceiveJson<ReponseEnvoieProposition>();
        }

        /// <summary>
        /// The id is appended verbatim with no separator, e.g. base + "42"; a null id appends
        /// nothing and requests the bare base URL.
        /// </summary>
        public static async Task<DetailProposition> GetDetailProposition(string idProposition, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            return await (await (URLFacades.URL_EX005_RECUPERATION_PROPOSITION + idProposition).OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                   .WithHeader("Accept", "application/json")
                                                   .WithHeader("typeauth", "/employeur")
                                                   .GetJsonAsync<DetailProposition>(token);
        }

        /// <summary>
        /// Unlike the other fetch methods, the cancellation token has no default and must be
        /// supplied.
        /// </summary>
        public static async Task<List<AMI>> GetAMIs(string idRCI, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            return await (await (URLFacades.URL_EX005_RECUPERATION_AMIS_IDRCI + idRCI).OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                   .WithHeader("Accept", "application/json")
                                                   .WithHeader("typeauth", "/employeur")
                                                   .GetJsonAsync<List<AMI>>(token);
        }


        /// <summary>
        /// Calls OAuthConnectAsync with its default false flag, so an absent token never throws
        /// NotAuthenticatedException here; the PUT goes out with the store's current token.
        /// </summary>
        public static async Task<bool> RetainInterestedProfil(string idAmi, DateTime dateDebut)
        {
            try
            {
                // Replace with a null id removes the placeholder, so the PUT targets the URL
                // without an id.
                var url = URLFacades.URL_EX005_RETAIN_CANDIDATURE_WITHOUT_OFFER.Replace("<idAmi>", idAmi);
                var jsonObj = new RetainProfilWithouthOffre();
                jsonObj.dateDebutContrat = dateDebut;
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutJsonAsync(jsonObj);

                // An error status ends in false, either through IsSuccessStatusCode or through the
                // catch if Flurl throws for it.
                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                // Every failure, whether authentication, network, serialization or an exception
                // thrown for the status, becomes false, so callers cannot tell the causes apart.
                return false;
            }
        }

        /// <summary>
        /// Sends the refusal code as codeRefus in a PUT body to the AMI reject endpoint; failures
        /// yield false as in the retain call.
        /// </summary>
        public static async Task<bool> RejectInterestedProfil(string idAmi, string codeMotif)
        {
            try
            {
                var url = URLFacades.URL_EX005_REJECT_CANDIDATURE_WITHOUT_OFFER.Replace("<idAmi>", idAmi);
                var jsonObj = new RejectProfilWithouthOffre();
                jsonObj.codeRefus = codeMotif;
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutJsonAsync(jsonObj);

                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// The start date is always sent; idOffre stays null in the body when the caller omits it.
        /// </summary>
        public static async Task<bool> RetainCandidature(string idCandidature, DateTime dateDebut, string idOffre = null)
        {
            try
            {
                var url = URLFacades.URL_EX005_RETENIR_CANDIDATURE.Replace("<idCandidature>", idCandidature);
                var jsonObj = new RetainCandidature();
                jsonObj.dateDebut = dateDebut;
                if (idOffre != null)
                    jsonObj.idOffre = idOffre;
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutJsonAsync(jsonObj);

                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Refusal code goes into codeMotifRefus; as with retaining, idOffre is optional and left
        /// null when absent.
        /// </summary>
        public static async Task<bool> RejectCandidature(string idCandidature, string codeMotif, string idOffre = null)
        {
            try
            {
                var url = URLFacades.URL_EX005_REJECT_CANDIDATURE.Replace("<idCandidature>", idCandidature);
                var jsonObj = new RejectCandidature();
                jsonObj.codeMotifRefus = codeMotif;
                if (idOffre != null)
                    jsonObj.idOffre = idOffre;
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutJsonAsync(jsonObj);

                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// PUTs an empty string while declaring a JSON Content-Type, so the action relies on the
        /// URL and carries no payload.
        /// </summary>
        public static async Task<bool> RetainPromotion(string promotionId)
        {
            try
            {
                var url = URLFacades.URL_EX005_RETAIN_CV_PROMOTION.Replace("<idPromotion>", promotionId);
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("Content-Type", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutStringAsync("");

                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// The reason is stored in an object-typed field and serialized as a JSON string value.
        /// </summary>
        public static async Task<bool> RejectPromotion(string promotionId, string reason)
        {
            try
            {
                var url = URLFacades.URL_EX005_REJECT_CV_PROMOTION.Replace("<idPromotion>", promotionId);
                var jsonObj = new MotifRejectPromotion();
                jsonObj.motif = reason;
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("Content-Type", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutJsonAsync(jsonObj);

                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Same empty-body PUT as RetainPromotion, aimed at the extend endpoint.
        /// </summary>
        public static async Task<bool> ExtendPromotion(string promotionId)
        {
            try
            {
                var url = URLFacades.URL_EX005_EXTEND_CV_PROMOTION.Replace("<idPromotion>", promotionId);
                var result = await (await url.OAuthConnectAsync())
                                              .WithHeader("Accept", "application/json")
                                              .WithHeader("Content-Type", "application/json")
                                              .WithHeader("typeauth", "/employeur")
                                              .PutStringAsync("");

                return result.IsSuccessStatusCode;
            }
            catch (Exception)
            {

                return false;
            }
        }
    }
}
