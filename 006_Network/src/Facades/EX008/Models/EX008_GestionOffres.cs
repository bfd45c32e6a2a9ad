/*
 * Wraps the offer-management endpoints. Two GETs return the light offer list and one offer's full
 * detail, and four PUTs suspend, reactivate, prolong or cancel an offer, returning only the HTTP
 * status code. Every call follows the same chain: a URLFacades constant, with <IDOFFRE> replaced
 * by the offer id where needed, goes to OAuthConnectAsync, whose awaited result receives an
 * Accept: application/json header before the JSON body is sent or read. The classes after the
 * static class are the JSON shapes: IdOffres for the list, DetailOffre and its nested types for
 * the detail, and SuspendReason, ProlongTime and CloseReason as PUT bodies.
 */
using Configuration.Network.Constants.Facades;
using Flurl.Http;
using Network.ExtensionMethods;
using Network.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Network.Facades.EX008.Models
{
    /// <summary>
    /// Related Class to the API
    /// </summary>
    public static class EX008_GestionOffres
    {
        /// <summary>
        /// Returns the short list of offers, one IdOffres per offer.
        /// askUserToFillCredentialsIfSessionExpired is passed straight to OAuthConnectAsync, as it
        /// is in every method here.
        /// </summary>
        public static async Task<List<IdOffres>> GetOffresLight(CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The inner await resolves OAuthConnectAsync to the request object. The outer await
            // completes only after the whole body has been read (ResponseContentRead) and
            // deserialized into the list.
            return await (await URLFacades.URL_EX008_OFFRES_LIGHT
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .GetJsonAsync<List<IdOffres>>(token, completionOption: HttpCompletionOption.ResponseContentRead);
        }

        /// <summary>
        /// Fetches one offer by id and deserializes it into DetailOffre with its nested objects.
        /// Any JSON member that has no matching property is ignored, and any property missing from
        /// the JSON keeps its default.
        /// </summary>
        public static async Task<DetailOffre> GetDetailOffre(string idOffre, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // The id is inserted by plain text replacement. With URL ".../offres/<IDOFFRE>" and id
            // "123", the request goes to ".../offres/123". A null idOffre makes Replace drop the
            // placeholder.
            String url = URLFacades.URL_EX008_OFFRES_DETAIL.Replace("<IDOFFRE>", idOffre);

            return await (await url
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .GetJsonAsync<DetailOffre>(token, completionOption: HttpCompletionOption.ResponseContentRead);
        }

        /// <summary>
        /// Sends the suspension reason code as the PUT body and hands the status code back to the
        /// caller to interpret.
        /// </summary>
        public static async Task<HttpStatusCode> PutSuspendreOffre(string idOffre, string reason, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            //suspends offer
            SuspendReason reasonDto = new SuspendReason()
            {
                codeMotifSuspension = reason
            };

            // This uses the same <IDOFFRE> substitution as GetDetailOffre, applied to the
            // suspension URL.
            String url = URLFacades.URL_EX008_OFFRES_SUSPENSION.Replace("<IDOFFRE>", idOffre);

            // reasonDto is serialized as {"codeMotifSuspension": reason}, with the code passed
            // through unchanged.
            HttpResponseMessage result = await (await url
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .PutJsonAsync(reasonDto, token, completionOption: HttpCompletionOption.ResponseContentRead);

            // Only the status code leaves the method; the response body is not read into any
            // object.
            return result.StatusCode;
        }

        /// <summary>
        /// Reactivates an offer. Unlike the other PUTs it takes no reason or duration, only the id.
        /// </summary>
        public static async Task<HttpStatusCode> PutReactiverOffre(string idOffre, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            String url = URLFacades.URL_EX008_OFFRES_REACTIVER.Replace("<IDOFFRE>", idOffre);

            // new { } is serialized as {}, so the PUT still carries a JSON body even though
            // nothing is sent in it.
            HttpResponseMessage result = await (await url
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .PutJsonAsync(new { }, token, completionOption: HttpCompletionOption.ResponseContentRead);

            return result.StatusCode;
        }

        /// <summary>
        /// Prolongs an offer by a duration the caller cannot choose. The body is always built with
        /// the fixed value below.
        /// </summary>
        public static async Task<HttpStatusCode> PutProlongerOffre(string idOffre, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            // duree is hard-coded to 7, giving the body {"duree": 7} on every call.
            ProlongTime time = new ProlongTime()
            {
                duree = 7, 
            };

            // This uses the same <IDOFFRE> substitution as the other offer URLs.
            String url = URLFacades.URL_EX008_OFFRES_PROLONGER.Replace("<IDOFFRE>", idOffre);

            HttpResponseMessage result = await (await url
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .PutJsonAsync(time, token, completionOption: HttpCompletionOption.ResponseContentRead);

            // As in the other PUTs, the status code is returned as received, and its meaning is
            // left to the caller.
            return result.StatusCode;
        }

        /// <summary>
        /// Sends reasonCode as the cancellation reason, with the same call chain and status-code
        /// return as PutSuspendreOffre.
        /// </summary>
        public static async Task<HttpStatusCode> PutAnnulerOffre(string idOffre, string reasonCode, CancellationToken token = default, bool askUserToFillCredentialsIfSessionExpired = true)
        {
            //closes offer
            CloseReason closeReason = new CloseReason()
            {
                codeMotifAnnulation = reasonCode
            };

            // This uses the same <IDOFFRE> substitution, here applied to the cancellation URL.
            String url = URLFacades.URL_EX008_OFFRES_ANNULER.Replace("<IDOFFRE>", idOffre);

            HttpResponseMessage result = await (await url
                .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                .WithHeader("Accept", "application/json")
                .PutJsonAsync(closeReason, token, completionOption: HttpCompletionOption.ResponseContentRead);

            // The status code is returned without the response body being read.
            return result.StatusCode;
        }
    }

    /// <summary>
    /// This is separate from Network.Facades.EX007.Models.Adresse despite the same name; the
    /// namespace a file imports decides which one it gets. Etablissement.adresse uses this one in
    /// the offer detail.
    /// </summary>
    public class Adresse
    {
        public string codeCommune { get; set; }
        public string nomCommune { get; set; }
        public string codepostal { get; set; }
        public string codeInsee { get; set; }
        public string nomPostal { get; set; }
        public string typeVoie { get; set; }
        public string nomVoie { get; set; }
        public string numeroVoie { get; set; }
        public string complement1 { get; set; }
    }

    /// <summary>
    /// Appears in DetailOffre as agenceSeldeToDeSuivi. It nests an Equipe, which in turn nests an
    /// Agent.
    /// </summary>
    public class Agenceseldetodesuivi
    {
        public string id { get; set; }
        public string nom { get; set; }
        public string adresseMailDeContact { get; set; }
        public string adresseVoie { get; set; }
        public string adresseCodePostal { get; set; }
        public string telephoneDeContact { get; set; }
        public string fax { get; set; }
        public Equipe equipe { get; set; }
    }

    public class Agent
    {
        public string id { get; set; }
        public string civilite { get; set; }
        public string nom { get; set; }
    }

    /// <summary>
    /// Body of PutAnnulerOffre, serialized as {"codeMotifAnnulation": ...}.
    /// </summary>
    public class CloseReason
    {
        public string codeMotifAnnulation { get; set; }
    }

    /// <summary>
    /// Profilduposte.competencesSavoirs uses this type. Competencessavoirsfaire below has identical
    /// members but is a separate type, so values of one cannot be assigned to the other.
    /// </summary>
    public class Competencessavoir
    {
        public string codeCompetence { get; set; }
        public bool competenceCle { get; set; }
        public bool exigee { get; set; }
        public string libelleCompetence { get; set; }
        public string typeCompetence { get; set; }
    }

    public class Competencessavoirsfaire
    {
        public string codeCompetence { get; set; }
        public bool competenceCle { get; set; }
        public bool exigee { get; set; }
        public string libelleCompetence { get; set; }
        public string typeCompetence { get; set; }
    }

    /// <summary>
    /// dateDebut is a non-nullable DateTime, so an offer without a start date deserializes to
    /// DateTime.MinValue.
    /// </summary>
    public class Contrat
    {
        public Salaire salaire { get; set; }
        public string codeFrequenceDeplacement { get; set; }
        public string codeNature { get; set; }
        public string libelleNature { get; set; }
        public string codeTypeHugo { get; set; }
        public string libelleType { get; set; }
        public string codeTypeDeplacement { get; set; }
        public DateTime dateDebut { get; set; }
        public int nombreHeures { get; set; }
        public string codeParticulariteHoraires { get; set; }
        public string libelleParticulariteHoraires { get; set; }
    }

    public class Coordonneesrecruteur
    {
        public string valeur { get; set; }
        public string format { get; set; }
        public bool nonVisible { get; set; }
    }

    public class Correspondant
    {
        public int id { get; set; }
        public string civilite { get; set; }
        public string nom { get; set; }
        public string prenom { get; set; }
        public string telephone { get; set; }
        public string adresseMail { get; set; }
    }

    public class Cycledevie
    {
        public DateTime dateCreation { get; set; }
        public DateTime dateModification { get; set; }
    }

    /// <summary>
    /// Target type of GetDetailOffre. Its nested objects stay null when the matching JSON member is
    /// absent or null, so readers should null-check before drilling into them.
    /// </summary>
    public class DetailOffre
    {
        public string type { get; set; }
        public string id { get; set; }
        public string intitule { get; set; }
        public string descriptif { get; set; }
        public Entreprise entreprise { get; set; }
        public Etablissement etablissement { get; set; }
        public Salonenligne salonEnLigne { get; set; }
        public Agenceseldetodesuivi agenceSeldeToDeSuivi { get; set; }
        public Correspondant correspondant { get; set; }
        public Profilduposte profilDuPoste { get; set; }
        public Lieutravail lieuTravail { get; set; }
        public Contrat contrat { get; set; }
        public Etat etat { get; set; }
        public Cycledevie cycleDeVie { get; set; }
        public Modalitesdecontactaffichable modalitesDeContactAffichable { get; set; }
        public Modecontactcandidat modeContactCandidat { get; set; }
        public Modecontactconseiller modeContactConseiller { get; set; }
    }

    /// <summary>
    /// Elements of Modalitesdecontactaffichable.donneesContact, the one contact list there typed as
    /// List rather than an array.
    /// </summary>
    public class Donneescontact
    {
        public string valeur { get; set; }
        /// <summary>
        /// With StringEnumConverter, the JSON text for format is matched against ContactTypeEnum
        /// member names instead of numeric values.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ContactTypeEnum format { get; set; }
        public string url { get; set; }
        public bool nonVisible { get; set; }
    }

    public class Enseigne
    {
        public string valeur { get; set; }
        public string format { get; set; }
        public bool nonVisible { get; set; }
    }

    public class Entreprise
    {
    }

    public class Equipe
    {
        public string code { get; set; }
        public string libelle { get; set; }
        public string email { get; set; }
        public string telephone { get; set; }
        public string fax { get; set; }
        public Agent agent { get; set; }
    }

    public class Etablissement
    {
        public int idRce { get; set; }
        public string enseigne { get; set; }
        public string codeTrancheEffectif { get; set; }
        public string libelleTrancheEffectif { get; set; }
        public string codeSecteurActivite { get; set; }
        public string libelleSecteurActivite { get; set; }
        public Adresse adresse { get; set; }
    }

    /// <summary>
    /// The four PUT methods above take only an id and never consult prolongeable, suspendable,
    /// reactivable or cloturable. Reading these flags is up to the code that holds a fetched
    /// DetailOffre.
    /// </summary>
    public class Etat
    {
        public string typeOffre { get; set; }
        public string origineOffre { get; set; }
        public string codeEtatOffreHugo { get; set; }
        public string libelleEtatOffreHugo { get; set; }
        public string libelleMotifDemandeAnnulationOffreBean { get; set; }
        public string codeMotifDemandeAnnulationOffreBean { get; set; }
        public string modeDiffusion { get; set; }
        public int nombrePostesAPourvoirContrat { get; set; }
        public int nombrePostesAPourvoirContratRestantReellement { get; set; }
        public int nbVisualisation { get; set; }
        public DateTime dateProchainSuivi { get; set; }
        public string offreActuellementDiffuseeSurSeldeTo { get; set; }
        public string offreEnDiffusionPartenaire { get; set; }
        public bool consentementMultidiffusion { get; set; }
        public bool prolongeable { get; set; }
        public bool suspendable { get; set; }
        public bool reactivable { get; set; }
        public bool cloturable { get; set; }
        public bool modifiable { get; set; }
        public bool duplicable { get; set; }
    }

    public class Experience
    {
        public string code { get; set; }
        public string libelle { get; set; }
    }

    public class Formation
    {
        public string codeNiveau { get; set; }
        public string libelleNiveau { get; set; }
        public string codeDomaine { get; set; }
        public string libelleDomaine { get; set; }
        public bool exigee { get; set; }
    }

    /// <summary>
    /// One element of the GetOffresLight result. id is a string, the same type as the idOffre
    /// parameter taken by the other methods.
    /// </summary>
    public class IdOffres
    {
        public string id { get; set; }
        public string intitule { get; set; }
    }

    public class Langue
    {
        public string code { get; set; }
        public string libelle { get; set; }
        public bool langueExigee { get; set; }
        public string codeNiveau { get; set; }
        public string libelleNiveau { get; set; }
    }

    public class Lieutravail
    {
        public string codePostal { get; set; }
        public string type { get; set; }
        public string code { get; set; }
        public string libelle { get; set; }
        public string url { get; set; }
    }

    public class Messagecontact
    {
        public string valeur { get; set; }
        public string format { get; set; }
        public bool nonVisible { get; set; }
    }

    public class Modalitesdecontactaffichable
    {
        public Enseigne enseigne { get; set; }
        public Coordonneesrecruteur[] coordonneesRecruteur { get; set; }
        public Messagecontact[] messageContact { get; set; }
        public List<Donneescontact> donneesContact { get; set; }
    }

    public class Modecontactcandidat
    {
        public string modeContact { get; set; }
        public string typeAffichage { get; set; }
        public string modeSelectionCandidat { get; set; }
    }

    public class Modecontactconseiller
    {
        public string typeServiceRecrutement { get; set; }
        public bool topDemandeRappel { get; set; }
    }

    public class Permi
    {
        public string code { get; set; }
        public string libelle { get; set; }
        public bool exige { get; set; }
    }

    /// <summary>
    /// Typed arrays hold the structured parts of the profile. The object[] lists further down are
    /// kept untyped.
    /// </summary>
    public class Profilduposte
    {
        public bool disponibiliteImmediate { get; set; }
        public Experience experience { get; set; }
        public string codeQualification { get; set; }
        public string libelleQualification { get; set; }
        public Formation[] formations { get; set; }
        public Permi[] permis { get; set; }
        public Langue[] langues { get; set; }

        public string codeOgrId { get; set; }
        public string codeRome { get; set; }
        public string libelleEmploi { get; set; }
        public string appelationEmploi { get; set; }

        /// <summary>
        /// Because the element type is object, Newtonsoft.Json fills these arrays with its own JSON
        /// token objects, so callers have to inspect the elements themselves.
        /// </summary>
        public object[] listeAppelations { get; set; }

        public Competencessavoir[] competencesSavoirs { get; set; }
        public Competencessavoirsfaire[] competencesSavoirsFaire { get; set; }
        public object[] competencesLibres { get; set; }

        public object[] listeEnvironnementsTravailConditionsTravail { get; set; }
        public object[] listeEnvironnementsTravailSecteursTravail { get; set; }
        public object[] listeEnvironnementsTravailStructuresTravail { get; set; }
        public object[] listeQualitesProfessionnelles { get; set; }
        public object[] listeCompetencesSpecifiques { get; set; }
        public object[] listeCompetencesDeBase { get; set; }
        public object[] listeRubriquesActivitesSpecifiques { get; set; }
        public object[] listeActivitesDeBase { get; set; }
    }

    /// <summary>
    /// Body of PutProlongerOffre. It is only ever built there, with duree set to 7.
    /// </summary>
    public class ProlongTime
    {
        public int duree { get; set; }
    }

    public class Salaire
    {
        public float minimum { get; set; }
        public float maximum { get; set; }
        public string codePeriode { get; set; }
        public string libellePeriode { get; set; }
        public string codeType { get; set; }
        public string libelleType { get; set; }
    }

    public class Salonenligne
    {
        public string nom { get; set; }
        public string zoneGeographique { get; set; }
    }

    /// <summary>
    /// Body of PutSuspendreOffre, carrying the caller's reason string.
    /// </summary>
    public class SuspendReason
    {
        public string codeMotifSuspension { get; set; }
    }

}
