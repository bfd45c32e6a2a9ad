/*
 * Keeps the proposals tab's offer list loaded while the user is signed in with user credentials,
 * and navigates to a proposals list that is either not tied to an offer or linked to a chosen
 * offer. Connection events from the authentication service set IsConnected, and a successful
 * connection also triggers RefreshLists, which loads offers through RecuperationDesOffresAsync.
 * BlockRefresh is shared by the load and navigation paths: the load skips while it is set, so a
 * refresh that arrives during navigation is dropped. Navigation builds a proposals collection from
 * recruitment elements plus the profiles fetched for their RCI and business card ids, and passes
 * it as a navigation parameter.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.ViewModels;
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX005.Models;
using Network.Facades.EX006;
using Network.Facades.EX008.Models;
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using Network.Services.ConnectionService;
using LanteVan.Models.ViewModels.VMOffers;
using Utilities.Services.BusyIndicatorService;
using UtilitiesServicesLocator = Utilities.Services.UtilitiesServicesLocator;
using Network.Services;
using LanteVan.Models.ViewModels.VMProposal;
using Serilog;
using Utilities.AOP.Analytics;
using Utilities.AOP.SafeCommand;

namespace LanteVan.Pages.Acceuil.OngletProposition
{
    public class PropositionTabViewModel : ViewModelBase
    {
        private bool displaySmallRefresh;
        /// <summary>
        /// While true, RecuperationDesOffresAsync returns at once without loading; it is set by the
        /// offer load itself and by both navigation methods.
        /// </summary>
        public bool BlockRefresh { get; set; }
        /// <summary>
        /// True only while RecuperationDesOffresAsync is fetching offers, to show a small refresh
        /// indicator.
        /// </summary>
        public bool DisplaySmallRefresh
        {
            get { return displaySmallRefresh; }
            set { SetProperty(ref displaySmallRefresh, value); }
        }

        #region Binding
        private bool _isConnected;

        /// <summary>
        /// Get or set if user is connected.
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            set { SetProperty(ref _isConnected, value); }
        }

        private DelegateCommand _connect;

        /// <summary>
        /// The command is created on first access and the same instance is returned afterwards.
        /// </summary>
        public DelegateCommand ConnectCommand =>
            _connect ?? (_connect = new DelegateCommand((ExecuteConnectCommand)));
        #endregion

        private IConnectionService _connectionService;
        private IAuthenticateUserService _authenticateUserService;
        private IBusyIndicatorService _busyIndicatorService;
        private Utilities.StorageService.IStorageService _storageService;

        private ObservableCollection<VMOffer> offres;
        public ObservableCollection<VMOffer> Offres
        {
            get { return offres; }
            set { SetProperty(ref offres, value); }
        }

        /// <summary>
        /// The connection, busy indicator and storage services come from service locators, while
        /// navigation and authentication are injected; Offres starts as an empty collection so
        /// bindings never see null.
        /// </summary>
        public PropositionTabViewModel(INavigationService navigationService
                                , IAuthenticateUserService authenticateUserService) : base(navigationService)
        {
            _connectionService = NetworkServiceLocator.ConnectionService;
            _authenticateUserService = authenticateUserService;
            _authenticateUserService.OnConnectionSucceeded += _connectionService_OnConnectionSucceeded;
            _authenticateUserService.OnDisconnected += _connectionService_OnDisconnected;

            _busyIndicatorService = UtilitiesServicesLocator.BusyIndicatorService;
            _storageService = Utilities.Services.UtilitiesServicesLocator.StorageService;
            // Only an OAuth2 token of type UserCredentials counts as connected; any other
            // connection type starts the tab as disconnected.
            IsConnected = (_connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials);

            Offres = new ObservableCollection<VMOffer>();
        }

        private void _connectionService_OnDisconnected()
        {
            IsConnected = false;
        }

        private void _connectionService_OnConnectionSucceeded()
        {
            IsConnected = true;
            // The refresh is started without being awaited; RefreshLists checks the token type
            // again before loading.
            RefreshLists();
        }

        /// <summary>
        /// Failures from ConnectAndCheckCertified are logged as warnings and not rethrown;
        /// IsConnected changes only through the service's connection events.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteConnectCommand()
        {
            try
            {
                await _authenticateUserService.ConnectAndCheckCertified();
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(e, "Erreur de Execute Connect");
            }
        }

        [TagCommanderAttribute(Parameters = new string[] { "Name=Accueil_propositions", "eventType=screen" })]
        public async Task RefreshLists()
        {
            if (_connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials)
            {
                await RecuperationDesOffresAsync();
            }
        }

        /// <summary>
        /// Méthode de chargement initial des données.
        /// </summary>
        private async Task RecuperationDesOffresAsync()
        {
            // Prevents overlapping loads: a second call while a load or a navigation is running
            // returns immediately instead of waiting.
            if (BlockRefresh) return;
            try
            {
                BlockRefresh = true;
                DisplaySmallRefresh = true;

                // GET Offres:
                var resultatOffres = await EX006_DossierRecrutement.GetOffres();

                // The whole collection is replaced, not updated in place; if the fetch throws, the
                // previous Offres stays bound.
                Offres = new VMOffersCollection(resultatOffres).Offers;

            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(e, "Impossible de récupérer la liste des offres");
            }
            finally
            {
                // Cleared in finally so that a failed fetch still lets the next refresh run and
                // hides the indicator.
                BlockRefresh = false;
                DisplaySmallRefresh = false;
            }
        }

        /// <summary>
        /// A null offer leads to proposals without an offer; BlockRefresh is cleared only after the
        /// busy dialog has awaited the whole load-and-navigate task.
        /// </summary>
        public async void NavigateToProposalsWithoutOrOfferProposal(VMOffer offre = null)
        {
            try
            {
                BlockRefresh = true;
                await _busyIndicatorService.ShowBusyDialog(LoadWithBusyIndicator(offre));
                BlockRefresh = false;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(e, "Erreur de Navigation");
            }
        }

        public async Task LoadWithBusyIndicator(VMOffer offre = null)
        {
            try
            {
                BlockRefresh = true;
                var navigationParameters = new NavigationParameters();
                VMProposalsCollection vMProposalsCollection;
                // For example, NavigateToProposalsWithoutOrOfferProposal() with no argument takes
                // the first branch and passes only "propositionsSansOffres", while passing an
                // offer also adds "VMOffer".
                if (offre == null)
                {
                    vMProposalsCollection = await GenerationDuViewModelPropositions();
                }
                else
                {
                    vMProposalsCollection = await GenerationDuViewModelPropositionsWithOffre(offre);
                    //Get detail offre
                    DetailOffre detailoffre = await EX008_GestionOffres.GetDetailOffre(offre.IdOffre);
                    // The offer's details are loaded into the same VMOffer instance that is then
                    // handed to the next page.
                    await offre.LoadAllInformations(detailoffre);
                    navigationParameters.Add("VMOffer", offre);
                }

                // The same key is used in both branches, even when the proposals are those linked
                // to an offer.
                navigationParameters.Add("propositionsSansOffres", vMProposalsCollection.Proposals);
                await NavigationService.NavigateAsync("ListProposalsWithoutOffer", navigationParameters);
            }
            catch (Exception e)
            {
                // A failure in any fetch or in navigation is logged as a warning and the page is
                // not opened.
                UtilitiesServicesLocator.LogService.Logger.Warning(e, "Erreur de navigation vers les propositions sans offre");
            }
        }
                
        /// <summary>
        /// Collects one id pair per recruitment element and posts them in a single profile search;
        /// with zero elements no search is made and an empty profile list is used. For example, two
        /// elements give two pairs and one call.
        /// </summary>
        private async Task<VMProposalsCollection> GenerationDuViewModelPropositionsWithOffre(VMOffer vMOffer)
        {
            var listeIdCarteVisite = new List<IdRciIdCarteVisite>();
            var profils = new List<Profil>();
            //GET Proposals linked to the offer
            ContenuDossier offresSansProposition = await EX006_DossierRecrutement.GetProposalLinkedToOffer(vMOffer.IdOffre);

            //GET Résultats des Profils
            if (offresSansProposition.elementsRecrutement.Count > 0)
            {
                foreach (var proposal in offresSansProposition.elementsRecrutement)
                {
                    // The business card id is converted with Convert.ToInt64; an exception there
                    // reaches the catch in LoadWithBusyIndicator.
                    listeIdCarteVisite.Add(new IdRciIdCarteVisite() { idRci = proposal.idRCI, idCarteVisite = Convert.ToInt64(proposal.idCarteDeVisite) });
                }
                profils = await EX032_RestitutionPFCEM.PostSearchProfilFromListIdRCI(listeIdCarteVisite);
            }

            return new VMProposalsCollection(offresSansProposition, profils);
        }

        /// <summary>
        /// Same steps as the offer-linked version, but reads the proposals that have no offer and
        /// uses no instance state, hence static.
        /// </summary>
        private async static Task<VMProposalsCollection> GenerationDuViewModelPropositions()
        {
            var listeIdCarteVisite = new List<IdRciIdCarteVisite>();
            var profils = new List<Profil>();
            //GET Proposal without offers
            ContenuDossier offresSansProposition = await EX006_DossierRecrutement.GetPropositionSansOffre();

            //GET Résultats des Profils
            if (offresSansProposition.elementsRecrutement.Count > 0)
            {
                foreach (var offre in offresSansProposition.elementsRecrutement)
                {
                    listeIdCarteVisite.Add(new IdRciIdCarteVisite() { idRci = offre.idRCI, idCarteVisite = Convert.ToInt64(offre.idCarteDeVisite) });
                }
                profils = await EX032_RestitutionPFCEM.PostSearchProfilFromListIdRCI(listeIdCarteVisite);
            }

            return new VMProposalsCollection(offresSansProposition, profils);
        }

        private bool _displaySnackBar;
        public bool DisplaySnackBar
        {
            get { return _displaySnackBar; }
            set { SetProperty(ref _displaySnackBar, value); }
        }

        private string _snackBarMessage;
        public string SnackBarMessage
        {
            get { return _snackBarMessage; }
            set { SetProperty(ref _snackBarMessage, value); }
        }

        /// <summary>
        /// Shows the message, waits 2500 ms, then hides the bar and clears the text; each call runs
        /// its own delay, and errors are logged rather than thrown from this async void method.
        /// </summary>
        public async void DisplaySnackBarMessage(string message)
        {
            try
            {
                SnackBarMessage = message;
                DisplaySnackBar = true;
                await Task.Delay(2500);
                DisplaySnackBar = false;
                SnackBarMessage = string.Empty;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(e, "Erreur d'affichage de la SnackBar");
            }
        }
    }
}
