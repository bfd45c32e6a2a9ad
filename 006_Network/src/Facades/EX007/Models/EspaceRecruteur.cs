/*
 * Holds one recruiter establishment record (identifiers, APE/NAF codes, flags, and a nested
 * Adresse and Entreprise). It can combine that record with the signed-in user's profile into a
 * ModaliteContact. The certification, head-office and suspension flags are read by Newtonsoft.Json
 * through FrenchStringBooleanToBooleanConverter rather than its default bool handling.
 */
using Network.Authentication.OAuth2;
using Network.Facades.EX005.Models;
using Network.Facades.JsonConverters;
using Network.Services;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Network.Facades.EX007.Models
{
    public class EspaceRecruteur
    {
        public int idRce { get; set; }
        public string siret { get; set; }
        public string codeAPE { get; set; }
        public string timestamp { get; set; }
        [JsonConverter(typeof(FrenchStringBooleanToBooleanConverter))]
        public bool codeCertificationSiret { get; set; }
        [JsonConverter(typeof(FrenchStringBooleanToBooleanConverter))]
        public bool codeCertificationAPE { get; set; }
        public string numeroURSSAF { get; set; }
        public string libEnseigne { get; set; }
        public DateTime dateCreationEtablissement { get; set; }
        [JsonConverter(typeof(FrenchStringBooleanToBooleanConverter))]
        public bool indicateurSiegeSocial { get; set; }
        public string typeEtablissement { get; set; }
        public DateTime dateEffetAPE { get; set; }
        public string codeOrigineFonds { get; set; }
        public DateTime dateModification { get; set; }
        public string codeAgentModification { get; set; }
        public DateTime dateCreation { get; set; }
        public string codeAgentCreation { get; set; }
        public string codeAssedicCreation { get; set; }
        public string codeAssedicModification { get; set; }
        public string libEnseignePhonetise { get; set; }
        public string codeNAF { get; set; }
        [JsonConverter(typeof(FrenchStringBooleanToBooleanConverter))]
        public bool codeSuspension { get; set; }
        public Adresse adresse { get; set; }
        public Entreprise entreprise { get; set; }

        /// <summary>
        /// Builds the contact block by mixing establishment data (company name, street, postcode
        /// and town) with user data (name, phone, mail). It has to be awaited because the user info
        /// is fetched asynchronously.
        /// </summary>
        public async Task<ModaliteContact> ModaliteContact()
        {
            // The user info comes from the token store held by the shared NetworkServiceLocator
            // connection service. userInfos may be null; the null-conditional reads below absorb
            // that instead of throwing.
            UserInfo userInfos = await NetworkServiceLocator.ConnectionService.OAuth2TokenStore.GetUserInfo();
            // Each pair is joined with a space and then trimmed, so a missing half leaves no stray
            // space. For example, numeroRue "12" with avenueRue null gives "12 " and then "12",
            // and a null adresse gives "". Phone and mail fall back to "" before Trim so Trim is
            // never called on null. enseigne alone stays null when entreprise is null.
            return new ModaliteContact
            {
                enseigne = entreprise?.raisonSociale,
                prenomNom = ((userInfos?.given_name + " " + userInfos?.family_name)).Trim(),
                adresseVoie = (adresse?.numeroRue + " " + adresse?.avenueRue).Trim(),
                communeCodePostal = (adresse?.codePostal + " " + adresse?.libelleCommune).Trim(),
                telephone = (userInfos?.phone_number ?? "").Trim(),
                mail = (userInfos?.email ?? "").Trim()
            };
        }
    }
}
