/*
 * Builds analytics requests and sends them by GET. SendTags appends device, app, visitor-category,
 * consent and client-id parameters to the ones the caller gives, and sends them to a tag server
 * whose base URL comes from configuration. SaveConsent sends one consent choice to a second
 * configured URL. The constructor must run first: it puts the auth service into the static field
 * that CategorieVisiteur reads, sets Model and loads the stored consents. Any change to Consents
 * clears the cached AT Internet flag, so the next request works it out again.
 */
using Flurl;
using Flurl.Http;
using LanteVan.Services.AuthenticateUserService;
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using Utilities.Services;
using Utilities.Services.TagCommanderService;
using Xamarin.Essentials;

namespace LanteVan.Models.TagCommander
{
    /// <summary>
    /// Sevice délégué de TagCommander pour LanteVan
    /// </summary>
    public class TagCommanderLanteVanService : ITagCommanderService
    {
        #region Constantes Privées
        /// <summary>
        /// Read once, when the type is initialized. SendTags adds query parameters only to a clone
        /// of this URL.
        /// </summary>
        private static readonly Url _serverBaseURL = new Url(UtilitiesServicesLocator.ConfigurationService.GetParameter("TagCommanderBaseURL"));
        private const string UNCERTIFIED = "5";
        private const string CERTIFIED = "11";
        private const string ACCEPT_CONSENT = "1";
        private const string REJECT_CONSENT = "0";
		#endregion

		#region Variables Statiques Publiques
		/// <summary>
		/// Catégorie du visiteur
		/// </summary>
		public static string CategorieVisiteur
		{
			get
            {
                // A missing recruiter space gives idRce 0 through the null-coalescing operator, so
                // it also returns the empty string. This getter reads _authenticateUserService
                // without a null check, so it needs a constructed instance.
                if ((_authenticateUserService.EspaceRecruteur?.idRce ?? 0) <= 0 || _authenticateUserService.EspaceRecruteur?.idRce == 0)
                {
                    return string.Empty;
                }

                // Any state other than UnCertified yields CERTIFIED.
                if (_authenticateUserService.CertifiedState == CertifiedState.UnCertified)
                {
                    return UNCERTIFIED;
                }
                else
                {
                    return CERTIFIED;
                }
            }
		}

        /// <summary>
        /// Description et OS du device
        /// </summary>
        public static string Model { get; set; }

        /// <summary>
        /// Indique si on est en prod ou recette
        /// </summary>
		public static string Environnement => UtilitiesServicesLocator.ConfigurationService.GetParameter("TagCommanderEnvironment");

        /// <summary>
        /// Identifiant recruteur.
        /// </summary>
        public static string IdRCE => _authenticateUserService?.EspaceRecruteur?.idRce.ToString();

        /// <summary>
        /// Indicateur du consentement à AT Internet
        /// </summary>
        private string AtInternetConsentString
        {
            get
            {
                // The cached value is used until Consents_CollectionChanged resets it to null.
                if (atInternetConsentString != default)
                    return atInternetConsentString;

                bool isATAccepted = false;

                // A missing "ATInternet" consent counts as rejected and gives "0". An accepted one
                // gives "1".
                var atConsent = Consents.FirstOrDefault(consent => consent.Name == "ATInternet");
                if (atConsent != null)
                    isATAccepted = atConsent.IsAccepted;

                return atInternetConsentString = isATAccepted ? ACCEPT_CONSENT : REJECT_CONSENT;
            }
            set
            {
                atInternetConsentString = value;
            }
        }
        private string atInternetConsentString;

        private static string _idClient;

        /// <summary>
        /// L'identifiant unique de ce device
        /// </summary>
        public static string IdClient
        {
            get
            {
                // Lookup order: the static cache, then storage, then a new GUID, which is saved so
                // later runs reuse it.
                if (_idClient != default)
                    return _idClient;

                try
                {
                    var idClient = UtilitiesServicesLocator.StorageService.GetObject<string>("IdClient");
                    if (!string.IsNullOrEmpty(idClient))
                    {
                        _idClient = idClient;
                    }
                    else
                    {
                        _idClient = Guid.NewGuid().ToString();
                        UtilitiesServicesLocator.StorageService.SaveObject("IdClient", _idClient);
                    }
                    return _idClient;
                }
                catch (Exception)
                {
                    // After a failure _idClient stays null, so the next read tries storage again.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Collection of user's consentement
        /// </summary>
        public ObservableCollection<Consent> Consents { get; set; }
        #endregion

		#region Variables Privées
        /// <summary>
        /// This field is static, so the service passed to the most recent constructor is the one
        /// all instances and static getters use.
        /// </summary>
        private static IAuthenticateUserService _authenticateUserService;
        #endregion

        #region Constructors

        public TagCommanderLanteVanService(IAuthenticateUserService authenticateUserService)
        {
            _authenticateUserService = authenticateUserService;
            // For example, manufacturer "A" and model "B" give "model=[A]-[B]". The "model=[]-[]"
            // fallback is used only when both are empty.
            Model = !(string.IsNullOrEmpty(DeviceInfo.Manufacturer) && string.IsNullOrEmpty(DeviceInfo.Model)) ? "model=[" + DeviceInfo.Manufacturer + "]-[" + DeviceInfo.Model + "]" : "model=[]-[]";
            Consents = new LanteVanConsents();
            // The handler also catches the Reset event that LanteVanConsents raises when an
            // existing consent's acceptance changes.
            Consents.CollectionChanged += Consents_CollectionChanged;
        }

        private void Consents_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            atInternetConsentString = default;
        }
        #endregion Constructors

        #region Méthodes Publiques

        /// <summary>
        /// Caller parameters come first, then the fixed ones below, each as a "key=value" string.
        /// </summary>
        public void SendTags(string[] tagCommanderParameters)
        {
            try
            {
                var query = new List<string>(tagCommanderParameters);

                query.Add("level2=23");
                query.Add("environnement=" + Environnement ?? string.Empty);
                query.Add("ac=" + CategorieVisiteur ?? string.Empty);
                query.Add("at=" + IdRCE ?? string.Empty);
                query.Add($"OS={DeviceInfo.Platform}");
                query.Add("versionOS=" + DeviceInfo.VersionString ?? string.Empty);
                query.Add(Model);
                query.Add("appId=" + AppInfo.PackageName ?? string.Empty);
                // Milliseconds since the Unix epoch, in UTC.
                query.Add($"timeStamp={DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}");
                query.Add($"resolution={DeviceDisplay.MainDisplayInfo.Width}*{DeviceDisplay.MainDisplayInfo.Height}");
                query.Add("langue=" + CultureInfo.CurrentUICulture?.Name ?? string.Empty);
                // "tel" is reported whenever no Wi-Fi profile is present, including when there is
                // no connection.
                query.Add("typeConnexion=" + (Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi) ? "wifi" : "tel"));
                query.Add("Version=" + AppInfo.VersionString ?? string.Empty);
				query.Add("privacy_cat_1=" + AtInternetConsentString);
                query.Add("idClient=" + IdClient);

                // Cloned so the shared base URL gets no parameters from this request.
                var serverRequestURL = _serverBaseURL.Clone();
                var requestQueryParams = serverRequestURL.SetQueryParams(query);

                //Envoi de la requête à TC
                requestQueryParams.GetAsync();
            }
            catch (Exception)
            {
            }
        }

        public void SendRGPD(string[] tagCommanderRGPDParameter)
        {
        }

        /// <summary>
        /// Sends one consent choice. An accepted consent sends action "1" and category list ["1"].
        /// A rejected one sends action "0" and an empty list. actionSource is passed through as
        /// privacy_type_action. The Consents collection is left unchanged.
        /// </summary>
        public void SaveConsent(Consent consent, string actionSource)
        {
            List<string> query = new List<string>();
            // Android gets one id and version pair. Every other platform gets the second pair.
            query.Add("privacy_id=" + (DeviceInfo.Platform == DevicePlatform.Android ? "5" : "3"));
            query.Add("privacy_site=YOUR_SITE_ID");
            query.Add("privacy_version=" + (DeviceInfo.Platform == DevicePlatform.Android ? "001" : "002"));
            query.Add("privacy_action=" + (consent.IsAccepted ? "1" : "0"));
            query.Add("privacy_tcpid=" + IdClient);
            query.Add("privacy_list_categories=" + (consent.IsAccepted ? "[\"1\"]" : ""));
            query.Add("privacy_type_action=" + actionSource);

            string privacyUrl = UtilitiesServicesLocator.ConfigurationService.GetParameter("TagCommanderSendConsentURL");
            var urlWithQuery = privacyUrl.SetQueryParams(query);
            // The request is started but not awaited, so the method returns before any response.
            urlWithQuery.GetAsync();
        }
        #endregion Méthodes Publiques
    }
}
