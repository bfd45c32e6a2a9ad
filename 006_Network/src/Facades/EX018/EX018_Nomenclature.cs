/*
 * Fetches reference lists and autocompletion results from the EX018 endpoints, and declares the
 * classes their JSON is read into. Every method follows the same chain. It awaits
 * OAuthConnectAsync on a URL from URLFacades, passing along the caller's
 * askUserToFillCredentialsIfSessionExpired flag. It then adds an Accept: application/json header
 * to the request that call returns and awaits GetJsonAsync with the caller's token. The methods
 * share no state, need no call order and make one request per call. The data classes form an
 * inheritance chain rooted at CodeLibelle.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Configuration.Network.Constants.Facades;
using Flurl.Http;
using Network.ExtensionMethods;
using Newtonsoft.Json;

namespace Network.Facades.EX018
{
    /// <summary>
    /// Nothing here catches exceptions. A failed request or a cancelled token reaches the caller as
    /// an exception from the awaited task.
    /// </summary>
    public static class EX018_Nomenclature
    {
        /// <summary>
        /// Autocompletes places from a typed name. The cap of 20 is sent as an nbMaxResult header,
        /// not as a query parameter. With NullValueHandling.Remove, a null cityName drops libelle
        /// from the query entirely, while an empty string is still sent as libelle=.
        /// </summary>
        public static async Task<List<Lieu>> GetRechercheMultilieux(string cityName, CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            // The inner await finishes the connect step before any header is added. The outer
            // await waits for the body to be read into a List<Lieu>.
            return await (await URLFacades.URL_EX018_RECHERCHE_AUTOCOMPLETION_MULTILIEUX
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .WithHeader("nbMaxResult", "20")
                                                    .SetQueryParam("libelle", cityName, Flurl.NullValueHandling.Remove)
                                                    .GetJsonAsync<List<Lieu>>(token);
        }

        /// <summary>
        /// Reads the whole nomenclature set in one request with no query parameters.
        /// </summary>
        public static async Task<Nomenclatures> GetNomenclatures(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_NOMENCLATURE
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<Nomenclatures>(token);
        }

        /// <summary>
        /// Autocompletes jobs and skills from a search word. The two flags fill the {METIER} and
        /// {COMPETENCE} placeholders of the URL template.
        /// </summary>
        public static async Task<List<Metier>> GetRechercheMetier(string motRecherche, CancellationToken token, bool WantJobs, bool WantSkills, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            // bool.ToString yields "True" or "False" with a capital letter. So WantJobs = true and
            // WantSkills = false put True in place of {METIER} and False in place of {COMPETENCE}.
            string url = URLFacades.URL_EX018_AUTOCOMPLETION_METIER_COMPETENCE.Replace("{METIER}", WantJobs.ToString());
            url = url.Replace("{COMPETENCE}", WantSkills.ToString());
            // The escaped term is appended with no separator, so it always lands at the very end
            // of the template. For example, "chef de rang" becomes chef%20de%20rang. A null
            // motRecherche makes Uri.EscapeDataString throw before any request is sent.
            url = url + Uri.EscapeDataString(motRecherche);

            // The URL is already complete here, so no SetQueryParam step follows.
            return await (await url.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<Metier>>(token);
        }

        /// <summary>
        /// Elements carry flagRecruteur and type on top of code and libelle.
        /// </summary>
        public static async Task<List<CodeLibelleFlagRecruteurType>> GetDomainesFormation(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_DOMAINE_FORMATION
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<CodeLibelleFlagRecruteurType>>(token);
        }

        public static async Task<List<CodeLibelleType>> GetDisponibilites(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_DISPONIBILITES
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<CodeLibelleType>>(token);
        }

        /// <summary>
        /// Same element shape as GetDisponibilites, read from URL_EX018_DUREES_TRAVAIL.
        /// </summary>
        public static async Task<List<CodeLibelleType>> GetDureesTravail(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_DUREES_TRAVAIL
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<CodeLibelleType>>(token);
        }

        /// <summary>
        /// ContractType is the deepest class in the chain and adds codeHugo and dureeDeterminee.
        /// </summary>
        public static async Task<List<ContractType>> GetContractsType(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_CONTRACTS
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<ContractType>>(token);
        }

        public static async Task<List<CodeLibelleLibelleLongFragRecruteurType>> GetLangues(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_LANGUES
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<CodeLibelleLibelleLongFragRecruteurType>>(token);
        }

        public static async Task<List<CodeLibelleType>> GetNiveauxLangue(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_NIVEAUX_LANGUE
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<CodeLibelleType>>(token);
        }

        /// <summary>
        /// Returns the chain's base type, plain code and libelle pairs.
        /// </summary>
        public static async Task<List<CodeLibelle>> GetPermis(CancellationToken token, bool askUserToFillCredentialsIfSessionExpired = false)
        {
            return await (await URLFacades.URL_EX018_PERMIS
                                                    .OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired))
                                                    .WithHeader("Accept", "application/json")
                                                    .GetJsonAsync<List<CodeLibelle>>(token);
        }

    }

    /// <summary>
    /// Root of the chain: every class down to ContractType inherits code and libelle from here.
    /// </summary>
    public class CodeLibelle
    {
        public string code { get; set; }
        public string libelle { get; set; }
    }

    public class CodeLibelleFlagRecruteur : CodeLibelle
    {
        /// <summary>
        /// Kept as an int rather than a bool, so any number sent is held as is.
        /// </summary>
        public int flagRecruteur { get; set; }
    }

    public class CodeLibelleLibelleLongFragRecruteur : CodeLibelleFlagRecruteur
    {
        public string libelleLong { get; set; }
    }

    /// <summary>
    /// A sibling of the flagged branch, not a descendant, so it cannot stand in where a
    /// CodeLibelleFlagRecruteur is expected.
    /// </summary>
    public class CodeLibelleType : CodeLibelle
    {
        public string type { get; set; }
    }

    public class CodeLibelleLibelleLongFragRecruteurType : CodeLibelleLibelleLongFragRecruteur
    {
        /// <summary>
        /// Declared separately in each class that has it, so the type properties share no common
        /// base member.
        /// </summary>
        public string type { get; set; }
    }

    public class CodeLibelleFlagRecruteurType : CodeLibelleFlagRecruteur
    {
        public string type { get; set; }
    }

    public class ContractType : CodeLibelleLibelleLongFragRecruteurType
    {
        public string codeHugo { get; set; }
        /// <summary>
        /// Reads as false when the JSON omits it.
        /// </summary>
        public bool dureeDeterminee { get; set; }
    }
    
    /// <summary>
    /// Does not derive from CodeLibelle, though it has its own code and libelle. A different Lieu
    /// exists in Network.Facades.EX032.Models.
    /// </summary>
    public class Lieu
    {
        public string typeLieu { get; set; }
        public string code { get; set; }
        public string libelle { get; set; }
        public string codePostal { get; set; }
        public string codeDepartement { get; set; }
    }   
     
    public class Metier : CodeLibelle
    {
        public string type { get; set; }
        public string codeNiveau { get; set; }
    }
}
