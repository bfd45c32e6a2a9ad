/*
 * Backs a page that shows one proposal or candidature and lets the user accept or reject it. On
 * navigation it reads a VMProposal from the parameters and picks header wordings depending on
 * whether it is a candidature. It then builds a ProfilViewModel from the proposal's profile. For a
 * non-candidature proposal that can still be decided, it also loads the profile's name in the
 * background. The reject pop-up fills its list of reasons from the nomenclature service, and the
 * accept pop-up starts with the current date. Each confirm command closes its pop-up, waits 300
 * ms, then runs the service call behind a busy dialog. SelectedMotifRejection and SelectedDate are
 * state shared by the open, confirm and cancel commands, and they are reset after each call.
 */
using Prism.Navigation;
using System;
using Prism.Commands;
using LanteVan.Pages.ContactPopUp;
using Network.Facades.EX032.Models;
using Utilities.Services;
using System.Threading.Tasks;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Facades.EX005.Models;
using Network.Facades.EX018;
using System.Linq;
using System.Collections.Generic;
using LanteVan.Services;
using Xamarin.Essentials;
using System.Collections.ObjectModel;
using Utilities.Services.ConfigurationService;
using LanteVan.Services.FolderManagerService;
using LanteVan.Services.AuthenticateUserService;
using Prism.Services;
using Utilities.Services.BusyIndicatorService;
using Utilities.AOP.SafeCommand;
using LanteVan.Models.ViewModels.VMProposal;
using Network.Facades.EX032;
using System.Threading;

namespace LanteVan.ViewModels
{
    public class PropositionDetailPageViewModel : ViewModelBase
    {
        IBusyIndicatorService _busyIndicatorService;
        IFolderManagerService _folderManagerService;
        PageDialogService _pageDialogService;
        IAuthenticateUserService _authenticateUserService;
        /// <summary>
        /// Initialised from the service locator at field initialisation, so it is already set when
        /// the constructor reads the title wording.
        /// </summary>
        IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;

        DelegateCommand _goToDetailProfilCommand;
        DelegateCommand _openContactPopUpCommand;
        string _intitule;
        string _dateSent;
        string _status;
        ProfilViewModel _profil;
        VMProposal _proposal;
        string _profilDetailHeader;
        string _titleDate;
        bool _canAcceptOrReject;
        bool _displayRejectPopUp;
        List<CodeLibelleLibelleLongFragRecruteur> _listMotifRejection;
        DelegateCommand _openRejectPopUpCommand;
        CodeLibelleLibelleLongFragRecruteur _selectedMotifRejection;
        bool _displayAcceptPopUp;
        DelegateCommand _openAcceptPopUpCommand;
        DelegateCommand _rejectCandidatureCommand;
        DelegateCommand _closeAcceptCandidatureCommand;
        DelegateCommand _closeRejectCandidatureCommand;
        DelegateCommand _acceptCandidateCommand;
        DateTime _selectedDate;

        /// <summary>
        /// Two IAuthenticateUserService arguments are taken. authenticationUserService only goes to
        /// the contact pop-up view model, while authenticateUserService is stored and later handed
        /// to the ProfilViewModel built in OnNavigatedTo.
        /// </summary>
        public PropositionDetailPageViewModel(INavigationService navigationService, IAuthenticateUserService authenticationUserService, IFolderManagerService folderManagerService, PageDialogService pageDialogService, IAuthenticateUserService authenticateUserService, IBusyIndicatorService busyIndicatorService) : base(navigationService)
        {
            _busyIndicatorService = busyIndicatorService;
            _folderManagerService = folderManagerService;
            _pageDialogService = pageDialogService;
            _authenticateUserService = authenticateUserService;
            ContactViewModel = new PopUpContactViewModel(navigationService, authenticationUserService);
            // The default title is the proposition wording. OnNavigatedTo replaces it when the
            // proposal turns out to be a candidature.
            Title = _configurationService.GetWording("PropositionDetailPagePropositionTitle");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // Without a "VMProposal" parameter nothing is loaded, and Proposal and Profil keep
                // their previous values, which are null on a first visit.
                if (parameters.ContainsKey("VMProposal"))
                {
                    Proposal = parameters.GetValue<VMProposal>("VMProposal");
                    if (Proposal.IsCandidature)
                    {
                        Title = _configurationService.GetWording("PropositionDetailPageCandidatureTitle");
                        // A null, empty or whitespace ProfilName falls back to the generic profile
                        // header wording.
                        ProfilDetailHeader = string.IsNullOrWhiteSpace(Proposal.ProfilName) ? _configurationService.GetWording("PropositionDetailPageProposalProfilHeader") : Proposal.ProfilName;
                        TitleDate = _configurationService.GetWording("PropositionDetailPageReceivedHeaderTitle");
                    }
                    else
                    {
                        ProfilDetailHeader = _configurationService.GetWording("PropositionDetailPageProposalProfilHeader");
                        TitleDate = _configurationService.GetWording("PropositionDetailPageProposalDateHeader");
                        if (Proposal.CanAcceptOrReject)
                        {
                            // LoadName is not awaited. It finishes later and sets
                            // ProfilDetailHeader when the lookup returns, and its own try/catch
                            // logs any failure instead of letting it reach this method.
                            LoadName();
                        }
                    }
                    // Copied onto the view model so the page can bind to it. Both this property
                    // and the proposal's own flag are cleared after a successful accept or reject.
                    CanAcceptOrReject = Proposal.CanAcceptOrReject;
                    Profil = new ProfilViewModel(_folderManagerService, _pageDialogService, _authenticateUserService);
                    Profil.FromProfil(Proposal.Profil);
                    Profil.LoadAllInformations(0, 1);
                    // The folder service is given the single profile inside a one-element list.
                    _folderManagerService.AddInformationFavoritAndFolders(new List<ProfilViewModel> { Profil });
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is only logged as a warning, so the page can stay
                // partly filled, for example with headers set but no Profil.
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur chargement détail proposition");
            }
        }

        /// <summary>
        /// When the proposal already carries a non-blank ProfilName, it is simply used as the
        /// header. Otherwise the profile is fetched by its idRCI and business-card id. The header
        /// and Proposal.ProfilName are written only when the returned profile's consent flag for
        /// civil status is true, and the result is "nom prenom": nom "A" and prenom "B" give "A B".
        /// Storing the name on Proposal means a later call with the same proposal takes the first
        /// branch and makes no request.
        /// </summary>
        async Task LoadName()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(Proposal.ProfilName))
                {
                    // long.Parse throws on a card id that is not a number. The catch below then
                    // logs it and the header keeps the generic wording set in OnNavigatedTo.
                    var identifiers = new List<IdRciIdCarteVisite>
                    {
                        new IdRciIdCarteVisite
                        {
                            idRci = Proposal.ElementRecrutement.idRCI,
                            idCarteVisite = long.Parse(Proposal.ElementRecrutement.idCarteDeVisite)
                        }
                    };
                    var profils = await EX032_RestitutionPFCEM.PostSearchProfilFromListIdRCI(identifiers, default(CancellationToken), false);
                    // First() throws when the search returns no profile. That case is also caught
                    // and logged below.
                    var profil = profils.First();
                    if (profil.consentement.etatCivil)
                    {
                        ProfilDetailHeader = Proposal.ProfilName = profil.identiteIndividu.etatCivil.nom + " " + profil.identiteIndividu.etatCivil.prenom;
                    }
                }
                else
                {
                    ProfilDetailHeader = Proposal.ProfilName;
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Récupération du profil de la proposition");
            }
        }

        public PopUpContactViewModel ContactViewModel { get; set; }

        /// <summary>
        /// The command is created on first access and cached in the field, so every binding gets
        /// the same instance.
        /// </summary>
        public DelegateCommand GoToDetailProfilCommand => _goToDetailProfilCommand ??
                    (_goToDetailProfilCommand = new DelegateCommand(ExecuteGoToDetailProfilCommand));

        [SafeCommand]
        void ExecuteGoToDetailProfilCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Voir_detail_CV", "eventType=click", "typeClick=Telechargement", "PageOfClick=Detail_CV");
            var parameters = new NavigationParameters();
            // The carousel receives a one-item collection opened at index 0 with a fixed count
            // label. The last parameter tells the carousel which page it was opened from.
            var profils = new ObservableCollection<ProfilViewModel> { Profil };
            parameters.Add("profils", profils);
            parameters.Add("index", 0);
            parameters.Add("numberOfProfils", "1 profils");
            parameters.Add("PropositionDetailPageViewModel", "PropositionDetailPageViewModel");
            // The navigation task is not awaited, so a navigation failure is not observed here.
            NavigationService.NavigateAsync("CarouselViewProfilDetail", parameters);
        }

        public DelegateCommand OpenContactPopUpCommand => _openContactPopUpCommand ??
                    (_openContactPopUpCommand = new DelegateCommand(ExecuteOpenContactPopUpCommand));

        [SafeCommand]
        void ExecuteOpenContactPopUpCommand()
        {
            // Fills the shared contact pop-up view model from the current profile, using the
            // Proposal contact type.
            ContactViewModel.LoadFromProfil(Profil, TypeContact.Proposal);
        }

        public string Intitule
        {
            get => _intitule;
            set => SetProperty(ref _intitule, value);
        }

        public string DateSent
        {
            get => _dateSent;
            set => SetProperty(ref _dateSent, value);
        }

        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public ProfilViewModel Profil
        {
            get => _profil;
            set => SetProperty(ref _profil, value);
        }

        public VMProposal Proposal
        {
            get => _proposal;
            set => SetProperty(ref _proposal, value);
        }

        public string ProfilDetailHeader
        {
            get => _profilDetailHeader;
            set => SetProperty(ref _profilDetailHeader, value);
        }

        public string TitleDate
        {
            get => _titleDate;
            set => SetProperty(ref _titleDate, value);
        }

        public bool CanAcceptOrReject
        {
            get => _canAcceptOrReject;
            set => SetProperty(ref _canAcceptOrReject, value);
        }

        public bool DisplayRejectPopUp
        {
            get => _displayRejectPopUp;
            set => SetProperty(ref _displayRejectPopUp, value);
        }

        public List<CodeLibelleLibelleLongFragRecruteur> ListMotifRejection
        {
            get => _listMotifRejection;
            set => SetProperty(ref _listMotifRejection, value);
        }

        /// <summary>
        /// Gets the open reject pop up command.
        /// </summary>
        /// <value>The open reject pop up command.</value>
        public DelegateCommand OpenRejectPopUpCommand => _openRejectPopUpCommand ??
                    (_openRejectPopUpCommand = new DelegateCommand(ExecuteOpenRejectPopUpCommand));

        /// <summary>
        /// The pop-up is shown before the nomenclature request, so the reasons list is filled once
        /// the request returns. If the request fails, the error is logged and the pop-up stays open
        /// with whatever list it already had.
        /// </summary>
        [SafeCommandAsync]
        async void ExecuteOpenRejectPopUpCommand()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Rejeter", "eventType=click", "typeClick=A", "PageOfClick=Detail_proposition");
                DisplayRejectPopUp = true;
                var nomenclature = await ReferentielsService.GetEX018NOMENCLATURE();
                // The same list of reasons for candidatures without an offer is used whether or
                // not the proposal has an offer id.
                ListMotifRejection = nomenclature.listeMotifsRefusCandidatureSansOffre;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de popup de rejet");
            }
        }

        public CodeLibelleLibelleLongFragRecruteur SelectedMotifRejection
        {
            get => _selectedMotifRejection;
            set => SetProperty(ref _selectedMotifRejection, value);
        }

        public bool DisplayAcceptPopUp
        {
            get => _displayAcceptPopUp;
            set => SetProperty(ref _displayAcceptPopUp, value);
        }

        public DelegateCommand OpenAcceptPopUpCommand => _openAcceptPopUpCommand ??
                    (_openAcceptPopUpCommand = new DelegateCommand(ExecuteOpenAcceptPopUpCommand));

        [SafeCommand]
        void ExecuteOpenAcceptPopUpCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Retenir", "eventType=click", "typeClick=A", "PageOfClick=Detail_proposition");
            // The date starts at the current date and time each time the accept pop-up opens.
            SelectedDate = DateTime.Now;
            DisplayAcceptPopUp = true;
        }

        /// <summary>
        /// Gets the reject candidature command.
        /// </summary>
        /// <value>The reject candidature command.</value>
        public DelegateCommand RejectCandidatureCommand => _rejectCandidatureCommand ??
                    (_rejectCandidatureCommand = new DelegateCommand(ExecuteRejectCandidatureCommand));

        [SafeCommandAsync]
        async void ExecuteRejectCandidatureCommand()
        {
            try
            {
                // A missing selection or a blank long label shows an alert and returns with the
                // pop-up still open. The alert task is not awaited.
                if (string.IsNullOrWhiteSpace(SelectedMotifRejection?.libelleLong))
                {
                    _pageDialogService.DisplayAlertAsync(_configurationService.GetWording("PropositionDetailPageRejectAlertNoReasonSelectedTitle"), _configurationService.GetWording("PropositionDetailPageRejectAlertNoReasonSelectedMessage"), _configurationService.GetWording("NotCertifiedPopUpWarningOkButton"));
                    return;
                }

                // The pop-up is closed first, and the busy dialog appears only after the 300 ms
                // pause that follows.
                DisplayRejectPopUp = false;

                await Task.Delay(300);

                // RejectCandidate() starts running as soon as it is called here. The busy dialog
                // is handed the task already in progress.
                await _busyIndicatorService.ShowBusyDialog(RejectCandidate(), "DefaultBusyDialogView");
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de rejet de candidature");
            }
        }

        /// <summary>
        /// A non-empty IdOffre sends the candidature id, the reason code and the offer id to
        /// RejectCandidature. A null or empty IdOffre sends the proposal's idAmi and the reason
        /// code to RejectInterestedProfil. Only on success are both CanAcceptOrReject flags cleared
        /// and the rejection recorded on the proposal with the reason's long label. An exception
        /// skips the reset of SelectedMotifRejection below and reaches
        /// ExecuteRejectCandidatureCommand, which logs it.
        /// </summary>
        async Task RejectCandidate()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Rejeter::Rejeter", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition");
            var success = false;
            if (Proposal.IdOffre != null && !string.IsNullOrEmpty(Proposal.IdOffre))
            {
                success = await EX005_Proposition.RejectCandidature(Proposal.IdCandidature.ToString(), SelectedMotifRejection.code, Proposal.IdOffre);
            }
            else
            {
                success = await EX005_Proposition.RejectInterestedProfil(Proposal.ElementRecrutement.idAmi.ToString(), SelectedMotifRejection.code);
            }

            if (success)
            {
                CanAcceptOrReject = false;
                Proposal.CanAcceptOrReject = false;
                Proposal.RejectProposal(SelectedMotifRejection?.libelleLong);
            }
            // Cleared whether or not the call succeeded, so the next rejection starts with no
            // reason selected.
            SelectedMotifRejection = null;
        }

        public DelegateCommand CloseAcceptCandidatureCommand => _closeAcceptCandidatureCommand ??
                    (_closeAcceptCandidatureCommand = new DelegateCommand(ExecuteCloseAcceptCandidatureCommand));

        [SafeCommand]
        void ExecuteCloseAcceptCandidatureCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Retenir::Annuler", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition");
            // Resets the same state as the reject cancel command: both pop-ups hidden, the date
            // set back to now and the reason cleared.
            DisplayRejectPopUp = false;
            DisplayAcceptPopUp = false;
            SelectedDate = DateTime.Now;
            SelectedMotifRejection = null;
        }

        public DelegateCommand CloseRejectCandidatureCommand => _closeRejectCandidatureCommand ??
                    (_closeRejectCandidatureCommand = new DelegateCommand(ExecuteCloseRejectCandidatureCommand));

        [SafeCommand]
        void ExecuteCloseRejectCandidatureCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Rejeter::Annuler", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition");
            // Identical reset to the accept cancel command, so either cancel leaves both pop-ups
            // in the same closed state.
            DisplayRejectPopUp = false;
            DisplayAcceptPopUp = false;
            SelectedDate = DateTime.Now;
            SelectedMotifRejection = null;
        }

        /// <summary>
        /// Gets the accept candidate command.
        /// </summary>
        /// <value>The accept candidate command.</value>
        public DelegateCommand AcceptCandidateCommand => _acceptCandidateCommand ??
                    (_acceptCandidateCommand = new DelegateCommand(ExecuteAcceptCandidateCommand));

        [SafeCommandAsync]
        async void ExecuteAcceptCandidateCommand()
        {
            try
            {
                // No check is made on SelectedDate before the call. It was set to now when the
                // pop-up opened and may have been changed through the binding.
                DisplayAcceptPopUp = false;

                await Task.Delay(300);

                // As with rejection, AcceptCandidateCall() is already running when it is handed to
                // the busy dialog, and its exceptions are logged by the catch below.
                await _busyIndicatorService.ShowBusyDialog(AcceptCandidateCall(), "DefaultBusyDialogView");
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'acceptation de candidat");
            }
        }

        /// <summary>
        /// It uses the same branching as RejectCandidate. A non-empty IdOffre retains the
        /// candidature by id and offer with SelectedDate, and otherwise the interested profile is
        /// retained by idAmi with SelectedDate. On success both flags are cleared and the proposal
        /// is marked accepted.
        /// </summary>
        async Task AcceptCandidateCall()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Detail_proposition::Retenir::Retenir", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition");
            var success = false;
            if (Proposal.IdOffre != null && !string.IsNullOrEmpty(Proposal.IdOffre))
            {
                success = await EX005_Proposition.RetainCandidature(Proposal.IdCandidature.ToString(), SelectedDate, Proposal.IdOffre);
            }
            else
            {
                success = await EX005_Proposition.RetainInterestedProfil(Proposal.ElementRecrutement.idAmi.ToString(), SelectedDate);
            }

            if (success)
            {
                CanAcceptOrReject = false;
                Proposal.CanAcceptOrReject = false;
                Proposal.AcceptProposal();
            }
            // Reset to now whatever the outcome, except when the service call throws, which skips
            // this line.
            SelectedDate = DateTime.Now;
        }

        /// <summary>
        /// Set to the current time when the accept pop-up opens, when either pop-up is cancelled
        /// and after a completed accept call.
        /// </summary>
        public DateTime SelectedDate
        {
            get => _selectedDate;
            set => SetProperty(ref _selectedDate, value);
        }
    }
}
