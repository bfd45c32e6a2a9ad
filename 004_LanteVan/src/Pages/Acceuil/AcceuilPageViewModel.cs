/*
 * Drives the home page: it owns the three tab view models (search, folders, proposals), refreshes
 * whichever tab has focus, and backs the menu popup's connection, CGU and consent commands.
 * Connection state is read from the OAuth2 token store and re-read whenever the authentication
 * service raises its connected or disconnected event. The privacy-consent popup stays open until a
 * consent named "ATInternet" exists in the tag commander's consent list. Picking an answer in the
 * popup adds that consent and saves it.
 */
using System;
using System.Linq;
using LanteVan.Pages.Acceuil.OngletDossier;
using LanteVan.Pages.Acceuil.OngletProposition;
using LanteVan.Pages.Acceuil.OngletRecherche;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using LanteVan.ViewModels;
using Network.Authentication.OAuth2.Enumerations;
using Network.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.TagCommanderService;

namespace LanteVan.Pages.Acceuil
{
    /// <summary>
    /// Page d'accueil : les trois onglets, le menu (connexion, CGU, consentements) et le popup de consentement
    /// </summary>
    public class AcceuilPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Consent name the popup looks for and records; a consent under this name counts as a
        /// choice whether it is true or false.
        /// </summary>
        private const string CONSENT_AT = "ATInternet";

        private IAuthenticateUserService _authenticateUserService;
        private int _focusPageIndex;
        private bool _isPopUpConsentOpen;
        private bool _canClosePopUp;
        /// <summary>
        /// Starts true; nothing in the code shown here changes it.
        /// </summary>
        private bool _isNavigationBackEnabled = true;
        private string _imageSourceConnectedState;
        private string _connexionText;
        private DelegateCommand _navigateToSearchPageCommand;
        private DelegateCommand<string> _closePopUpConsentCommand;
        private DelegateCommand _openSeeMoreOnConsentCommand;
        private DelegateCommand _connectOrDisconnectCommand;
        private DelegateCommand _openCguCommand;
        private DelegateCommand _goToConsentPageCommand;

        public RechercheTabViewModel RechercheViewModel { get; }
        public DossierTabViewModel DossierViewModel { get; }
        public PropositionTabViewModel PropositionViewModel { get; }

        public bool IsPopUpConsentOpen
        {
            get { return _isPopUpConsentOpen; }
            set { SetProperty(ref _isPopUpConsentOpen, value); }
        }

        public bool CanClosePopUp
        {
            get { return _canClosePopUp; }
            set { SetProperty(ref _canClosePopUp, value); }
        }

        public bool IsNavigationBackEnabled
        {
            get { return _isNavigationBackEnabled; }
            set { SetProperty(ref _isNavigationBackEnabled, value); }
        }

        public string ImageSourceConnectedState
        {
            get { return _imageSourceConnectedState; }
            set { SetProperty(ref _imageSourceConnectedState, value); }
        }

        public string ConnexionText
        {
            get { return _connexionText; }
            set { SetProperty(ref _connexionText, value); }
        }

        public AcceuilPageViewModel(INavigationService navigationService, IAuthenticateUserService authenticateUserService, IFolderManagerService folderManagerService, IPageDialogService pageDialogService) : base(navigationService)
        {
            _authenticateUserService = authenticateUserService;
            // Both events re-run RefreshConnectedState, so the menu's icon and text change after a
            // connect or disconnect without the command updating them itself.
            _authenticateUserService.OnConnectionSucceeded += RefreshConnectedState;
            _authenticateUserService.OnDisconnected += RefreshConnectedState;

            RechercheViewModel = new RechercheTabViewModel(navigationService, authenticateUserService);
            DossierViewModel = new DossierTabViewModel(navigationService, authenticateUserService, folderManagerService, pageDialogService);
            PropositionViewModel = new PropositionTabViewModel(navigationService, authenticateUserService);

            // Sets the initial icon and text once, because the events above only fire on later
            // changes.
            RefreshConnectedState();
        }

        /// <summary>
        /// Only a UserCredentials connection counts as signed in; any other OAuthConnectionType
        /// reads as disconnected.
        /// </summary>
        private bool IsConnected => NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials;

        private void RefreshConnectedState()
        {
            // Example: when the token store holds a UserCredentials connection, the menu shows
            // "icon_logout" and "Se déconnecter".
            ImageSourceConnectedState = IsConnected ? "icon_logout" : "icon_login";
            ConnexionText = IsConnected ? "Se déconnecter" : "Se connecter";
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // A string passed under this key is shown as a snackbar message on the folders tab.
            if (parameters.ContainsKey("AcceuilPageViewModel"))
                DossierViewModel.DisplaySnackBarMessage(parameters.GetValue<string>("AcceuilPageViewModel"));
            // Re-runs the refresh for the last tab index recorded, which is 0 (search) before any
            // tab change.
            RefreshFocusPage(_focusPageIndex);
        }

        /// <summary>
        /// Rafraichit l'onglet affiché
        /// </summary>
        public async void RefreshFocusPage(int index)
        {
            try
            {
                // The index is stored before any await, so OnNavigatedTo later refreshes this tab
                // even if its refresh fails. An index outside 0–2 is stored but refreshes nothing.
                _focusPageIndex = index;
                switch (index)
                {
                    case 0:
                        await RechercheViewModel.RefreshLists();
                        break;
                    case 1:
                        await DossierViewModel.RefreshLists();
                        break;
                    case 2:
                        await PropositionViewModel.RefreshLists();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The method is async void, so an exception is caught and logged here rather than
                // left to escape to the caller.
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Rafraichissement de l'onglet");
            }
        }

        /// <summary>
        /// Ouvre le popup de consentement tant que l'utilisateur n'a pas fait son choix
        /// </summary>
        public void CheckIfAcceptsDataPrivacy()
        {
            var consents = UtilitiesServicesLocator.TagCommanderService.Consents;
            // Any(...) on an empty list yields false, so a user with no consents cannot close the
            // popup and sees it open.
            CanClosePopUp = consents.Any(consent => consent.Name == CONSENT_AT);
            IsPopUpConsentOpen = !CanClosePopUp;
        }

        public DelegateCommand<string> ClosePopUpConsentCommand => _closePopUpConsentCommand ?? (_closePopUpConsentCommand = new DelegateCommand<string>(ExecuteClosePopUpConsentCommand));

        [SafeCommand]
        private void ExecuteClosePopUpConsentCommand(string isAccepted)
        {
            // bool.Parse accepts only "true" or "false", in any case and with surrounding spaces.
            // Any other command parameter throws before the consent is stored.
            var consent = new Consent(CONSENT_AT, bool.Parse(isAccepted));
            // The consent is added to the in-memory list as well as saved, so a later
            // CheckIfAcceptsDataPrivacy finds it and keeps the popup closed.
            UtilitiesServicesLocator.TagCommanderService.Consents.Add(consent);
            UtilitiesServicesLocator.TagCommanderService.SaveConsent(consent, "popup");
            CanClosePopUp = true;
            IsPopUpConsentOpen = false;
        }

        /// <summary>
        /// "See more" in the popup reuses the consent-page navigation of the menu's
        /// GoToConsentPageCommand.
        /// </summary>
        public DelegateCommand OpenSeeMoreOnConsentCommand => _openSeeMoreOnConsentCommand ?? (_openSeeMoreOnConsentCommand = new DelegateCommand(ExecuteGoToConsentPageCommand));

        public DelegateCommand NavigateToSearchPageCommand => _navigateToSearchPageCommand ?? (_navigateToSearchPageCommand = new DelegateCommand(ExecuteNavigateToSearchPageCommand));

        [SafeCommand]
        private void ExecuteNavigateToSearchPageCommand()
        {
            // NavigateAsync is started but not awaited, so the command returns before navigation
            // finishes.
            NavigationService.NavigateAsync("SearchParametersPage");
        }

        public DelegateCommand ConnectOrDisconnectCommand => _connectOrDisconnectCommand ?? (_connectOrDisconnectCommand = new DelegateCommand(ExecuteConnectOrDisconnectCommand));

        [SafeCommandAsync]
        private async void ExecuteConnectOrDisconnectCommand()
        {
            try
            {
                // The branch depends on the token store's state when the tap happens; the UI
                // update then arrives through the service events wired in the constructor.
                if (IsConnected)
                    await _authenticateUserService.Disconnect();
                else
                    await _authenticateUserService.ConnectAndCheckCertified();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de connexion");
            }
        }

        public DelegateCommand OpenCguCommand => _openCguCommand ?? (_openCguCommand = new DelegateCommand(ExecuteOpenCguCommand));

        [SafeCommand]
        private void ExecuteOpenCguCommand()
        {
            NavigationService.NavigateAsync("CguPage");
        }

        public DelegateCommand GoToConsentPageCommand => _goToConsentPageCommand ?? (_goToConsentPageCommand = new DelegateCommand(ExecuteGoToConsentPageCommand));

        [SafeCommand]
        private void ExecuteGoToConsentPageCommand()
        {
            NavigationService.NavigateAsync("ConsentPage");
        }
    }
}
