/*
 * Wraps the network connection service to track the recruiter's space and whether the recruiter is
 * certified. The constructor subscribes to the connection events. On each successful connection, a
 * load of the recruiter's space starts and is kept in _espaceRecruteurLoading; that load computes
 * the certified state silently and then relays the event. ConnectAndCheckCertified authenticates
 * when needed, awaits that load or fetches the space itself, and then rechecks certification with
 * pop-ups enabled. A disconnection clears the space and the state before relaying.
 */
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX007.Models;
using Network.Facades.EX007_Recruteur;
using Network.Services;
using Network.Services.ConnectionService;
using Prism.Services;
using System;
using System.Threading.Tasks;
using Utilities.Services;
using Utilities.Services.ConfigurationService;

namespace LanteVan.Services.AuthenticateUserService
{
    /// <summary>
    /// Connexion du recruteur : authentification, espace recruteur et certification
    /// </summary>
    public class AuthenticateUserService : IAuthenticateUserService
    {
        private IConnectionService _connectionService;
        private IPageDialogService _pageDialogService;
        private IConfigurationService _configurationService => UtilitiesServicesLocator.ConfigurationService;
        /// <summary>
        /// This starts completed, so awaiting it before any connection returns at once. Each
        /// connection-success event replaces it with the new load.
        /// </summary>
        private Task _espaceRecruteurLoading = Task.CompletedTask;

        public CertifiedState CertifiedState { get; set; }
        public EspaceRecruteur EspaceRecruteur { get; set; }

        public event Action OnConnectionSucceeded;
        public event Action OnDisconnected;

        public AuthenticateUserService(IPageDialogService pageDialogService)
        {
            _pageDialogService = pageDialogService;
            _connectionService = NetworkServiceLocator.ConnectionService;
            _connectionService.OnConnectionSucceeded += ConnectionService_OnConnectionSucceeded;
            _connectionService.OnDisconnected += ConnectionService_OnDisconnected;
        }

        /// <summary>
        /// Only a connection obtained with user credentials counts as connected. Any other token
        /// type is treated as not connected.
        /// </summary>
        private bool IsConnected => _connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials;

        /// <summary>
        /// Connecte l'utilisateur si besoin, puis vérifie qu'il est certifié
        /// </summary>
        /// <returns>vrai si l'utilisateur est connecté et certifié</returns>
        public async Task<bool> ConnectAndCheckCertified()
        {
            if (!IsConnected)
            {
                // The awaited task is the load started by the latest connection-success event. If
                // no such event was raised, it is the earlier task and EspaceRecruteur may still
                // be stale or null.
                if (!await _connectionService.AuthenticateUser())
                    return false;
                await _espaceRecruteurLoading;
            }
            else if (EspaceRecruteur == null)
            {
                await GetEspaceRecruteur();
            }
            // Passing true lets a connected but uncertified user see the warning pop-up.
            await CheckCertifiedState(true);
            return IsConnected && CertifiedState == CertifiedState.Certified;
        }

        /// <summary>
        /// Certifié quand le SIRET est certifié et que l'établissement n'est pas suspendu
        /// </summary>
        public async Task CheckCertifiedState(bool displayPopUps)
        {
            // A space with certified SIRET true and suspension false is Certified. A null space or
            // a suspended one is UnCertified.
            CertifiedState = EspaceRecruteur != null && EspaceRecruteur.codeCertificationSiret && !EspaceRecruteur.codeSuspension
                ? CertifiedState.Certified
                : CertifiedState.UnCertified;

            // The pop-up needs all three conditions, so the silent check after a connection never
            // shows it.
            if (displayPopUps && IsConnected && CertifiedState == CertifiedState.UnCertified)
            {
                await _pageDialogService.DisplayAlertAsync(_configurationService.GetWording("ContactPopUpNotCertifiedHeader"),
                                                           _configurationService.GetWording("ContactPopUpNotCertifiedTopMessage"),
                                                           _configurationService.GetWording("NotCertifiedPopUpWarningOkButton"));
            }
        }

        public async Task GetEspaceRecruteur()
        {
            try
            {
                EspaceRecruteur = await EX007_Recruteur.GetEspaceRecruteurAsync();
            }
            catch (Exception ex)
            {
                // A failed fetch clears the space, so the next certification check gives
                // UnCertified.
                EspaceRecruteur = null;
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Récupération de l'espace recruteur");
            }
        }

        public async Task Disconnect()
        {
            // The local state is not reset here. It is cleared by the OnDisconnected handler when
            // the connection service raises that event.
            _connectionService.Disconnect();
        }

        private void ConnectionService_OnConnectionSucceeded()
        {
            // The task is stored and not awaited. ConnectAndCheckCertified picks it up to wait
            // until the space is loaded and certification is computed.
            _espaceRecruteurLoading = LoadEspaceRecruteurAndRelay();
        }

        private async Task LoadEspaceRecruteurAndRelay()
        {
            await GetEspaceRecruteur();
            await CheckCertifiedState(false);
            OnConnectionSucceeded?.Invoke();
        }

        private void ConnectionService_OnDisconnected()
        {
            // The space and the state are cleared before subscribers run, so they see a
            // disconnected state.
            EspaceRecruteur = null;
            CertifiedState = CertifiedState.UnCertified;
            OnDisconnected?.Invoke();
        }
    }
}
