/*
 * Backs a page that lists recruitment proposals, in one of two modes picked from the navigation
 * parameters: a ready-made list of proposals that have no offer, or an offer whose details and
 * linked proposals are fetched from the server behind a busy dialog. Offer actions (prolong,
 * suspend, reactivate, close) take two steps. An action command sets ActionStarted, prepares the
 * popup text or reason lists and shows the popup. The validate command then switches on
 * ActionStarted, calls the matching EX008 endpoint and reloads everything through RefreshContent.
 * The cancel command sends a tag and clears the popup state, so Offre, ActionStarted and the
 * selected reasons are the state these steps share.
 */
using LanteVan.Models.ViewModels.VMOffers;
using LanteVan.Models.ViewModels.VMProposal;
using LanteVan.Services;
using LanteVan.ViewModels;
using Network.Facades.EX006;
using Network.Facades.EX008.Models;
using Network.Facades.EX018;
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;

namespace LanteVan.Pages.ListProposalsWithoutOffer
{
    public class ListProposalsWithoutOfferViewModel : ViewModelBase
    {
        /// <summary>
        /// Replaced as a whole on every load or refresh rather than edited in place, so the view
        /// sees a new collection; it can become null when a refresh returns no collection.
        /// </summary>
        private ObservableCollection<VMProposal> _proposals;
        public ObservableCollection<VMProposal> Proposals { get => _proposals; set => SetProperty(ref _proposals, value); }



        private VMOffer _offre;
        public VMOffer Offre { get => _offre; set => SetProperty(ref _offre, value); }


        /// <summary>
        /// True when the page was given only a list of proposals, false when it was given an offer,
        /// whose proposals are then loaded from the server.
        /// </summary>
        private bool _isAProposalWithoutOffers;
        public bool IsAProposalWithoutOffers { get => _isAProposalWithoutOffers; set => SetProperty(ref _isAProposalWithoutOffers, value); }

        /// <summary>
        /// Gives the wording strings used for alerts and popup texts, and the JSON list of closing
        /// reasons.
        /// </summary>
        private readonly IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                base.OnNavigatedTo(parameters);
                // Test  La source des données est une liste de propositions
                if (parameters.GetValue<ObservableCollection<VMProposal>>("propositionsSansOffres") != null || parameters.GetValue<VMOffer>("VMOffer") != null)
                {
                    //  une liste de propositions
                    Proposals = parameters.GetValue<ObservableCollection<VMProposal>>("propositionsSansOffres");
                    Offre = parameters.GetValue<VMOffer>("VMOffer");
                    if (Offre != null)
                    {
                        IsAProposalWithoutOffers = false;

                        // RefreshWithBusy() starts running as soon as it is called; its task is
                        // handed to the busy indicator service together with the dialog view name.
                        _busyIndicatorService.ShowBusyDialog(RefreshWithBusy(), "DefaultBusyDialogView");
                    }
                    //  la source des données est les Proposition sans offre
                    else IsAProposalWithoutOffers = true;
                }
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de navigation");
            }
        }
        /// <summary>
        /// Does the same steps as RefreshContent: fetch the offer detail, load it into Offre, then
        /// rebuild the proposals linked to that offer; any failure is logged and the current
        /// Proposals are left unchanged.
        /// </summary>
        private async Task RefreshWithBusy()
        {
            try
            {
                DetailOffre detail = await EX008_GestionOffres.GetDetailOffre(Offre.IdOffre);
                await Offre.LoadAllInformations(detail);
                VMProposalsCollection VMPropsals = await GenerationDuViewModelPropositionsWithOffre(Offre);
                Proposals = VMPropsals?.Proposals;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Rafraichissement des données de l'offre");
            }
        }


        private bool _headerOffreIsVisible;

        private IPageDialogService _pageDialogService;
        private IBusyIndicatorService _busyIndicatorService;
        public bool HeaderOffreIsVisible { get => _headerOffreIsVisible; set => SetProperty(ref _headerOffreIsVisible, value); }

        /// <summary>
        /// Keeps the dialog and busy services for the action popups and hides the offer header at
        /// start.
        /// </summary>
        public ListProposalsWithoutOfferViewModel(INavigationService navigationService, IBusyIndicatorService busyIndicatorService, IPageDialogService pageDialogService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            _busyIndicatorService = busyIndicatorService;
            HeaderOffreIsVisible = false;
        }

        #region Commmands

        private DelegateCommand _goToDetailOffreCommand;
        /// <summary>
        /// Created on first access and cached, so the view always binds to the same command
        /// instance; the other commands below follow the same pattern.
        /// </summary>
        public DelegateCommand GoToDetailOffreCommand =>
            _goToDetailOffreCommand ?? (_goToDetailOffreCommand = new DelegateCommand(ExecuteGoToDetailOffreCommand));
        [SafeCommand]
        private void ExecuteGoToDetailOffreCommand()
        {
            // Hands the current offer to the detail page under the same "VMOffer" key that
            // OnNavigatedTo reads.
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("VMOffer", Offre);
            NavigationService.NavigateAsync("DetailOffrePage", parameters);
        }
        [SafeCommand]
        public async Task NavigateToDetail(VMProposal proposal)
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Accueil_propositions::Liste_propositions::Voir_detail_proposition", "eventType=click", "typeClick=Navigation", "PageOfClick=Accueil_propositions" });
                NavigationParameters parameters = new NavigationParameters();
                proposal.LoadMoreInformations();

                parameters.Add("VMProposal", proposal);
                NavigationService.NavigateAsync("PropositionDetailPage", parameters);


            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de Navigation");
            }
        }

        private DelegateCommand navigateToSearchQueryPageCommand;
        public DelegateCommand NavigateToSearchQueryPageCommand =>
            navigateToSearchQueryPageCommand ?? (navigateToSearchQueryPageCommand = new DelegateCommand(ExecuteNavigateToSearchQueryPageCommand));
        [SafeCommand]
        private void ExecuteNavigateToSearchQueryPageCommand()
        {
            // Prism's "../" prefix removes the current page from the stack before going to the
            // search parameters page.
            NavigationService.NavigateAsync("../SearchParametersPage");
        }

        private DelegateCommand _closeActionDialogCommand;
        public DelegateCommand CloseActionDialogCommand =>
            _closeActionDialogCommand ?? (_closeActionDialogCommand = new DelegateCommand(ExecuteCloseActionDialogCommand));
        [SafeCommand]
        public void ExecuteCloseActionDialogCommand()
        {
            // The cancel tag depends on which action opened the popup; any other value of
            // ActionStarted sends no tag.
            switch (ActionStarted)
            {
                case EnumActionStarted.Prolong:
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Prolonger::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                    break;
                case EnumActionStarted.Reactivate:
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Reactiver::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                    break;
                case EnumActionStarted.Suspend:
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Suspendre::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                    break;
                case EnumActionStarted.Close:
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Cloturer::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                    break;
                default:
                    break;
            }
            // Hides the popup and clears every selection and the second-level reason list, so the
            // next popup opens with nothing chosen; ActionStarted itself is left as it was.
            ShowPopUp = false;

            SelectedReasonSuspendOffre = null;
            SelectedFirstReason = null;
            SelectedReasonSecondOption = null;
            ListSecondReasonOption = null;
        }
        private DelegateCommand _validatedActionDialogCommand;
        public DelegateCommand ValidatedActionDialogCommand =>
            _validatedActionDialogCommand ?? (_validatedActionDialogCommand = new DelegateCommand(ExecuteValidatedActionDialogCommand));

        [SafeCommandAsync]
        private async void ExecuteValidatedActionDialogCommand()
        {
            try
            {
                // Dispatches on the action recorded when the popup was opened. Prolong and
                // reactivate need no input. Suspend and close validate their selected reason first
                // and keep the popup open with an alert when it is missing.
                switch (ActionStarted)
                {
                    case EnumActionStarted.Prolong:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Prolonger::Valider", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                        ShowPopUp = false;
                        // Gives the popup 300 ms to close after ShowPopUp is set to false, before
                        // the busy dialog opens.
                        await Task.Delay(300);
                        _busyIndicatorService.ShowBusyDialog(ProlongOffre(), "DefaultBusyDialogView");
                        break;
                    case EnumActionStarted.Reactivate:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Reactiver::Valider", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                        ShowPopUp = false;
                        await Task.Delay(300);
                        _busyIndicatorService.ShowBusyDialog(ReactivateOffre(), "DefaultBusyDialogView");
                        break;
                    case EnumActionStarted.Suspend:
                        {
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Suspendre::Valider", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                            // The alert task is discarded, so the command does not wait for the
                            // user to dismiss it.
                            if (SelectedReasonSuspendOffre == null)
                                _ = _pageDialogService.DisplayAlertAsync("", _configurationService.GetWording("ListProposalOffreAlertNoMotiveSuspentionSelected"), _configurationService.GetWording("Global.OK"));
                            else
                            {
                                string motive = SelectedReasonSuspendOffre.code;
                                ShowPopUp = false;
                                await Task.Delay(300);
                                _busyIndicatorService.ShowBusyDialog(SuspendOffre(motive), "DefaultBusyDialogView");
                                // Clearing the local string has no effect on SuspendOffre, which
                                // already received the code as its argument.
                                motive = null;
                            }
                            break;
                        }
                    case EnumActionStarted.Close:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Cloturer::Valider", "eventType=click", "typeClick=A", "PageOfClick=Propositions::Liste_propositions" });
                        // Closing needs the second-level reason, which can only be chosen after a
                        // first reason has filled ListSecondReasonOption.
                        if (SelectedReasonSecondOption == null)
                            _ = _pageDialogService.DisplayAlertAsync("", _configurationService.GetWording("ListProposalOffreAlertNoMotiveCloseSelected"), _configurationService.GetWording("Global.OK"));
                        else
                        {
                            string motive = SelectedReasonSecondOption.code;
                            ShowPopUp = false;
                            await Task.Delay(300);
                            _busyIndicatorService.ShowBusyDialog(TerminateOffre(motive), "DefaultBusyDialogView");
                            motive = null;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de validation");
            }
        }


        private bool _showPopUp;
        public bool ShowPopUp { get => _showPopUp; set => SetProperty(ref _showPopUp, value); }
        /// <summary>
        /// Records which action opened the popup; both the validate and cancel commands read it.
        /// </summary>
        private EnumActionStarted _actionStarted;
        public EnumActionStarted ActionStarted { get => _actionStarted; set => SetProperty(ref _actionStarted, value); }


        private List<CodeLibelleLibelleLongFragRecruteur> _listReasonSuspendOffre;
        public List<CodeLibelleLibelleLongFragRecruteur> ListReasonSuspendOffre { get => _listReasonSuspendOffre; set => SetProperty(ref _listReasonSuspendOffre, value); }

        private CodeLibelleLibelleLongFragRecruteur _selectedReasonSuspendOffre;
        public CodeLibelleLibelleLongFragRecruteur SelectedReasonSuspendOffre { get => _selectedReasonSuspendOffre; set => SetProperty(ref _selectedReasonSuspendOffre, value); }
        private List<CodeLibelle> _ListReasonPrimaryOption;


        public List<CodeLibelle> ListReasonPrimaryOption { get => _ListReasonPrimaryOption; set => SetProperty(ref _ListReasonPrimaryOption, value); }

        private CodeLibelle _selectedFirstReason;

        /// <summary>
        /// Every assignment, including null from the cancel command, runs ChangeDisplayedList,
        /// which clears the selected second reason and may reload the second list.
        /// </summary>
        public CodeLibelle SelectedFirstReason { get => _selectedFirstReason; set { SetProperty(ref _selectedFirstReason, value); ChangeDisplayedList(value); } }


        /// <summary>
        /// Popup message for prolong and reactivate, built from a wording string whose date
        /// placeholder is filled in.
        /// </summary>
        private string _extentionInformationPopUpText;
        public string ExtentionInformationPopUpText { get => _extentionInformationPopUpText; set => SetProperty(ref _extentionInformationPopUpText, value); }

        private List<CodeLibelleLibelleLongFragRecruteur> _listSecondReasonOption;
        public List<CodeLibelleLibelleLongFragRecruteur> ListSecondReasonOption { get => _listSecondReasonOption; set => SetProperty(ref _listSecondReasonOption, value); }


        private CodeLibelleLibelleLongFragRecruteur _selectedReasonSecondOption;
        public CodeLibelleLibelleLongFragRecruteur SelectedReasonSecondOption { get => _selectedReasonSecondOption; set => SetProperty(ref _selectedReasonSecondOption, value); }

        /// <summary>
        /// Maps the first closing reason to its second-level list from the EX018 nomenclature. The
        /// reason comes from the JSON wording list loaded in ExecuteCloturateCommand.
        /// </summary>
        private async void ChangeDisplayedList(CodeLibelle value)
        {

            try
            {
                SelectedReasonSecondOption = null;
                // Code "2" picks listeMotifsAnnulationOffrePostePourvu and "1" picks
                // listeMotifsAnnulationOffrePosteNonPourvu. A null value or any other code leaves
                // the current list in place, though the selected second reason has already been
                // cleared above.
                switch (value?.code)
                {
                    case "2":
                        Nomenclatures result = await ReferentielsService.GetEX018NOMENCLATURE();
                        ListSecondReasonOption = result?.listeMotifsAnnulationOffrePostePourvu;
                        result = null;
                        break;
                    case "1":
                        Nomenclatures result2 = await ReferentielsService.GetEX018NOMENCLATURE();
                        ListSecondReasonOption = result2?.listeMotifsAnnulationOffrePosteNonPourvu;
                        result2 = null;
                        break;
                }


            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de liste affichée");
            }
        }
        private DelegateCommand _prolongCommand;
        public DelegateCommand ProlongCommand =>
            _prolongCommand ?? (_prolongCommand = new DelegateCommand(ExecuteProlongCommand));

        [SafeCommandAsync]
        private async void ExecuteProlongCommand()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Prolonger", "eventType=click", "typeClick=Navigation", "PageOfClick=Propositions::Liste_propositions" });
                if (Offre == null)
                    throw new ArgumentException("L'Offre est Null");
                // Both checks throw ArgumentException, which the first catch logs as a warning
                // with the offer id; the popup is then not shown.
                if (Offre.DateFin == null)
                    throw new ArgumentException("Il n'y a pas de date de fin");
                ActionStarted = EnumActionStarted.Prolong;
                // The message shows the end date moved forward by seven days, formatted
                // dd/MM/yyyy, which is the same shift ProlongOffre applies locally after a
                // successful call.
                ExtentionInformationPopUpText = _configurationService.GetWording("ListProposalOffreProlongInformationMessage").Replace("<DATEPLUSSEVEN>", Offre.DateFin.AddDays(7).ToString("dd/MM/yyyy"));
                ShowPopUp = true;
            }
            catch (ArgumentException ae)
            {
                // Offre may be null here, so the id is read with the null-conditional operator.
                UtilitiesServicesLocator.LogService.Logger.ForContext("Id de l'offre", Offre?.IdOffre).Warning(ae, "Erreur d'intégrité des données lors de la prolongation d'une Offre");

            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e.Message, "Erreur lors de la Prolongation d'une Offre");

            }
        }

        private async Task ProlongOffre()
        {
            // The end date is moved locally only on HTTP 200. RefreshContent runs whatever the
            // status and reloads the offer from the server either way.
            System.Net.HttpStatusCode status = await EX008_GestionOffres.PutProlongerOffre(Offre.IdOffre);
            if (status == System.Net.HttpStatusCode.OK)
            {
                DateTime newDate = Offre.DateFin.AddDays(7);
                Offre.DateFin = newDate;
            }
            await RefreshContent();
        }
        private DelegateCommand _suspendCommand;
        public DelegateCommand SuspendCommand =>
            _suspendCommand ?? (_suspendCommand = new DelegateCommand(ExecuteSuspendCommand));
        [SafeCommandAsync]
        private async void ExecuteSuspendCommand()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Suspendre", "eventType=click", "typeClick=Navigation", "PageOfClick=Propositions::Liste_propositions" });
                ActionStarted = EnumActionStarted.Suspend;

                // Suspension reasons are fetched again each time the command runs. If the fetch
                // throws, the popup is not shown; if the result is null, the list becomes null and
                // the popup still opens.
                Nomenclatures result = await ReferentielsService.GetEX018NOMENCLATURE();
                ListReasonSuspendOffre = result?.listeMotifsSuspensionOffre;
                result = null;
                ShowPopUp = true;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de suspention");
            }
        }

        private async Task SuspendOffre(string code)
        {
            // The result of the suspend call is not checked; the content is reloaded in every case
            // so the view reflects the server state.
            await EX008_GestionOffres.PutSuspendreOffre(Offre.IdOffre, code);
            await RefreshContent();
        }

        private DelegateCommand _reactivateCommand;
        public DelegateCommand ReactivateCommand =>
            _reactivateCommand ?? (_reactivateCommand = new DelegateCommand(ExecuteReactivateCommand));
        [SafeCommandAsync]
        private async void ExecuteReactivateCommand()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Reactiver", "eventType=click", "typeClick=Navigation", "PageOfClick=Propositions::Liste_propositions" });
                ActionStarted = EnumActionStarted.Reactivate;
                // Unlike prolong, the current end date is inserted unchanged. A null Offre throws
                // here; the exception is logged and the popup stays hidden.
                ExtentionInformationPopUpText = _configurationService.GetWording("ListProposalOffreReactivateInformationMessage").Replace("<DATEFIN>", Offre.DateFin.ToString("dd/MM/yyyy"));

                ShowPopUp = true;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de réactivation");
            }
        }
        private async Task ReactivateOffre()
        {
            await EX008_GestionOffres.PutReactiverOffre(Offre.IdOffre);
            await RefreshContent();
        }


        private DelegateCommand _cloturateCommand;
        public DelegateCommand CloturateCommand =>
            _cloturateCommand ?? (_cloturateCommand = new DelegateCommand(ExecuteCloturateCommand));
        [SafeCommand]
        private void ExecuteCloturateCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Liste_propositions::Offre_Cloturer", "eventType=click", "typeClick=Navigation", "PageOfClick=Propositions::Liste_propositions" });
            ActionStarted = EnumActionStarted.Close;
            // The first-level closing reasons come from a JSON array stored as a wording string.
            // Their codes are matched against "1" and "2" in ChangeDisplayedList.
            ListReasonPrimaryOption = JsonConvert.DeserializeObject<List<CodeLibelle>>(_configurationService.GetWording("ListProposalOffreCloseReasonList"));
            ShowPopUp = true;
        }

        private async Task TerminateOffre(string code)
        {
            // Sends the closing request with the second-level reason code, then reloads the offer
            // and its proposals.
            await EX008_GestionOffres.PutAnnulerOffre(Offre.IdOffre, code);
            await RefreshContent();
        }

        /// <summary>
        /// Loads the detail into Offre before rebuilding the proposals, so the offer's bound fields
        /// update first. Proposals is replaced last and becomes null if the generation returns
        /// null. Any failure is logged and leaves the previous data.
        /// </summary>
        public async Task RefreshContent()
        {
            try
            {

                DetailOffre detail = await EX008_GestionOffres.GetDetailOffre(Offre.IdOffre);
                await Offre.LoadAllInformations(detail);
                VMProposalsCollection VMPropsals = await GenerationDuViewModelPropositionsWithOffre(Offre);
                Proposals = VMPropsals?.Proposals;


            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de Navigation");
            }
        }


        /// <summary>
        /// Builds the proposals for an offer in two server steps: EX006 returns the recruitment
        /// elements linked to the offer, and EX032 returns the profiles for their RCI and business
        /// card ids. Exceptions are not caught here and reach the caller's catch.
        /// </summary>
        private async Task<VMProposalsCollection> GenerationDuViewModelPropositionsWithOffre(VMOffer vMOffer)
        {
            List<IdRciIdCarteVisite> listeIdCarteVisite = new List<IdRciIdCarteVisite>();
            List<Profil> profils = new List<Profil>();

            //  Action EX006
            ContenuDossier offresSansProposition = await EX006_DossierRecrutement.GetProposalLinkedToOffer(vMOffer.IdOffre);

            // With no linked elements, the profile search is skipped and an empty profile list is
            // passed on.
            if (offresSansProposition.elementsRecrutement.Count > 0)
            {
                foreach (ElementRecrutement proposal in offresSansProposition.elementsRecrutement)
                {
                    // Each element adds one id pair. idCarteDeVisite goes through Convert.ToInt64,
                    // and a value it cannot convert throws out of this method.
                    listeIdCarteVisite.Add(new IdRciIdCarteVisite()
                    {
                        idRci = proposal.idRCI,
                        idCarteVisite = Convert.ToInt64(proposal.idCarteDeVisite)
                    });
                }
                profils = await EX032_RestitutionPFCEM.PostSearchProfilFromListIdRCI(listeIdCarteVisite);
            }

            // The collection is built from the raw EX006 content and the profiles found, or the
            // empty list when there were no elements.
            return new VMProposalsCollection(offresSansProposition, profils);
        }
        #endregion
    }
}
