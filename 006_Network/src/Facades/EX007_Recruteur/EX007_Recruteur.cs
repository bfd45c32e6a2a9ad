/*
 * Fetches the recruiter space and the company spaces. Each method awaits OAuthConnectAsync on a
 * URLFacades constant, adds an Accept: application/json header and deserializes the response with
 * GetJsonAsync. Neither method catches exceptions or accepts a cancellation token.
 */
using Configuration.Network.Constants.Facades;
using Flurl.Http;
using Network.ExtensionMethods;
using Network.Facades.EX007.Models;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Utilities.AOP.Performance;

namespace Network.Facades.EX007_Recruteur
{
    public static class EX007_Recruteur
    {

        /// <summary>
        /// Récupération de l'espace Recruteur
        /// </summary>
        [Performance]
        public static async Task<EspaceRecruteur> GetEspaceRecruteurAsync(bool askUserToFillCredentialsIfSessionExpired = true)
        {
            var resource = URLFacades.URL_EX007_ESPACE_RECRUTEUR;

            // Only this method carries the Performance attribute, and it defaults
            // askUserToFillCredentialsIfSessionExpired to true.
            var request = await resource.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", "application/json")
                .GetJsonAsync<EspaceRecruteur>();
        }

        /// <summary>
        /// Récupération de l'espace Entreprise
        /// </summary>
        public static async Task<EspacesEntreprise> GetEspacesEntrepriseAsync(bool askUserToFillCredentialsIfSessionExpired = false)
        {
            // Unlike GetEspaceRecruteurAsync, the flag defaults to false here, so a call without
            // arguments passes false to OAuthConnectAsync.
            var resource = URLFacades.URL_EX007_ESPACES_ENTREPRISE;
            var request = await resource.OAuthConnectAsync(askUserToFillCredentialsIfSessionExpired);

            return await request.WithHeader("Accept", "application/json")
                .GetJsonAsync<EspacesEntreprise>();
        }
    }
}
