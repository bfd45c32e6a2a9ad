/*
 * Drives the page for writing a message to a list of profiles and sending it as a mail, a proposal
 * or a 550 proposal, with or without an offer. OnNavigatedTo must run first. It stores the
 * profiles, picks ProposalType from "callType", sets the display flags and wordings, and loads the
 * offer list for proposals. While the user edits, selecting an offer flips ProposalType between
 * its with-offer and without-offer forms, and the message setter refreshes the
 * remaining-characters text. The send command checks the mandatory fields and then runs
 * SendProposal under a busy dialog. SendProposal posts to one of three endpoints chosen by
 * ProposalType and navigates to the confirmation page with the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanteVan.ViewModels;
using Network.Facades.EX005.Models;
using Network.Facades.EX008.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;
using Profil = Network.Facades.EX032.Models.Profil;

namespace LanteVan.Pages.SendProposalPage
{
    /// <summary>
    /// Writes and sends an e-mail ("email"), a proposal ("proposition") or an e-mail with a proposal
    /// ("proposition550") to the profiles handed over by the contact popup, then shows the outcome on
    /// SendProposalConfirmationPage.
    /// </summary>
    public class SendProposalPageViewModel : ViewModelBase
    {
        /// <summary>
        /// This limit only feeds the remaining-characters text. Going past it shows a negative
        /// count, e.g. 1005 characters gives "-5 caractères restants".
        /// </summary>
        private const int MessageMaxLength = 1000;
        /// <summary>
        /// The constructor reads a saved message under this key, and SendProposal writes the
        /// message back under the same key when IsATemplate is set.
        /// </summary>
        private const string TemplateStorageKey = "SendProposalTemplate";

        private readonly IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        private readonly IPageDialogService _pageDialogService;
        private readonly IBusyIndicatorService _busyIndicatorService;
        /// <summary>
        /// This stays null until a navigation carries "profils". SendProposal reads its Count and
        /// items, so sending requires that navigation to have happened.
        /// </summary>
        private List<Profil> _profils;

        private ProposalType _proposalType;
        public ProposalType ProposalType { get => _proposalType; set => SetProperty(ref _proposalType, value); }

        private bool _isProposalVisible;
        public bool IsProposalVisible { get => _isProposalVisible; set => SetProperty(ref _isProposalVisible, value); }

        private bool _isProposalTitleVisible;
        public bool IsProposalTitleVisible { get => _isProposalTitleVisible; set => SetProperty(ref _isProposalTitleVisible, value); }

        private bool _isAProposal;
        public bool IsAProposal { get => _isAProposal; set => SetProperty(ref _isAProposal, value); }

        private bool _isClassicalProposal;
        public bool IsClassicalProposal { get => _isClassicalProposal; set => SetProperty(ref _isClassicalProposal, value); }

        private string _titlePage;
        public string TitlePage { get => _titlePage; set => SetProperty(ref _titlePage, value); }

        private string _subTitle;
        public string SubTitle { get => _subTitle; set => SetProperty(ref _subTitle, value); }

        private string _object;
        public string Object { get => _object; set => SetProperty(ref _object, value); }

        private string _intituleProposition;
        public string IntituleProposition { get => _intituleProposition; set => SetProperty(ref _intituleProposition, value); }

        private List<IdOffres> _listePropositionsOffres;
        public List<IdOffres> ListePropositionsOffres { get => _listePropositionsOffres; set => SetProperty(ref _listePropositionsOffres, value); }

        private IdOffres _selectedProposition;
        /// <summary>
        /// Choosing an offer turns a proposal into a proposal with offer, and back when cleared.
        /// </summary>
        public IdOffres SelectedProposition
        {
            get => _selectedProposition;
            set
            {
                SetProperty(ref _selectedProposition, value);
                // Only the proposal families switch. With Proposal550, picking an offer gives
                // ProposalWithOffre550, and clearing it goes back to Proposal550. Mail is left
                // unchanged whatever is selected.
                if (ProposalType == ProposalType.ProposalWithoutOffer || ProposalType == ProposalType.ProposalWithOffer)
                    ProposalType = value == null ? ProposalType.ProposalWithoutOffer : ProposalType.ProposalWithOffer;
                else if (ProposalType == ProposalType.Proposal550 || ProposalType == ProposalType.ProposalWithOffre550)
                    ProposalType = value == null ? ProposalType.Proposal550 : ProposalType.ProposalWithOffre550;
            }
        }

        private string _messageText;
        public string MessageText
        {
            get => _messageText;
            set
            {
                SetProperty(ref _messageText, value);
                // A null message counts as zero characters, giving "1000 caractères restants".
                NombreCaracteres = $"{MessageMaxLength - (value?.Length ?? 0)} caractères restants";
            }
        }

        private string _nombreCaracteres;
        public string NombreCaracteres { get => _nombreCaracteres; set => SetProperty(ref _nombreCaracteres, value); }

        private bool _isATemplate;
        public bool IsATemplate { get => _isATemplate; set => SetProperty(ref _isATemplate, value); }

        public SendProposalPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IBusyIndicatorService busyIndicatorService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            _busyIndicatorService = busyIndicatorService;
            // Going through the property setter makes the counter reflect the saved message as
            // soon as the page opens.
            MessageText = UtilitiesServicesLocator.StorageService.GetObject<string>(TemplateStorageKey);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                base.OnNavigatedTo(parameters);
                // Without "profils", nothing below runs: the type, flags and wordings keep their
                // defaults and no offers are loaded.
                if (!parameters.ContainsKey("profils"))
                    return;
                _profils = parameters.GetValue<List<Profil>>("profils");
                // A missing or unknown "callType" falls to the default branch, a proposal without
                // offer.
                switch (parameters.GetValue<string>("callType"))
                {
                    case "email":
                        ProposalType = ProposalType.Mail;
                        break;
                    case "proposition550":
                        ProposalType = ProposalType.Proposal550;
                        // Mail sets no page title, so TitlePage keeps whatever value it had.
                        TitlePage = _configurationService.GetWording("SendProposalPage.TitleProposal550");
                        break;
                    default:
                        ProposalType = ProposalType.ProposalWithoutOffer;
                        TitlePage = _configurationService.GetWording("SendProposalPage.TitleProposal");
                        break;
                }
                // The chained assignment gives all three flags the same value: true for every
                // proposal type, false only for Mail.
                IsProposalVisible = IsProposalTitleVisible = IsAProposal = ProposalType != ProposalType.Mail;
                // Only the default call type is a classical proposal. A 550 proposal is not, even
                // though it also shows the proposal fields.
                IsClassicalProposal = ProposalType == ProposalType.ProposalWithoutOffer;
                // The "<NB>" placeholder is replaced by the profile count, e.g. three profiles
                // gives "3".
                SubTitle = _configurationService.GetWording("SendProposalPage.SubTitle").Replace("<NB>", _profils.Count.ToString());
                Object = _configurationService.GetWording("SendProposalPage.ProposalTitle");

                // Offers are fetched only for proposals. If the call fails, the catch below logs
                // it and the list stays unset.
                if (IsAProposal)
                    ListePropositionsOffres = await EX008_GestionOffres.GetOffresLight();
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de chargement de la proposition");
            }
        }

        private DelegateCommand _sendProposalCommand;
        /// <summary>
        /// The command is created on first access and reused after that.
        /// </summary>
        public DelegateCommand SendProposalCommand =>
            _sendProposalCommand ?? (_sendProposalCommand = new DelegateCommand(ExecuteSendProposalCommand));

        [SafeCommandAsync]
        private async void ExecuteSendProposalCommand()
        {
            // The title (when shown) and, for a proposal, the message are mandatory.
            if ((IsProposalTitleVisible && string.IsNullOrWhiteSpace(IntituleProposition)) || (IsAProposal && string.IsNullOrWhiteSpace(MessageText)))
            {
                // The alert has an empty title and only a message and an OK button, and sending
                // stops here.
                await _pageDialogService.DisplayAlertAsync("", _configurationService.GetWording("SendProposalPage.MandatoryField"), _configurationService.GetWording("Global.OK"));
                return;
            }
            // SendProposal() is called while building the argument, so the send has already
            // started when the busy dialog receives its task.
            await _busyIndicatorService.ShowBusyDialog(SendProposal(), "DefaultBusyDialogView");
        }

        private async Task SendProposal()
        {
            try
            {
                // The template is saved before the network calls, so it is kept even if the send
                // fails afterwards.
                if (IsATemplate)
                    UtilitiesServicesLocator.StorageService.SaveObject(TemplateStorageKey, MessageText);

                // Each profile becomes one card built from its first business card. A profile with
                // no card gives id 0 and a null title.
                var cartes = _profils.Select(profil => new Cartesvisite
                {
                    idRci = profil.idRci,
                    idCarteVisite = profil.cartesVisite?.FirstOrDefault()?.idCarteVisite ?? 0,
                    intituleCarteVisite = profil.cartesVisite?.FirstOrDefault()?.titre
                }).ToList();
                // The recruiter's contact details are fetched on every send and attached to
                // whichever form is posted.
                var modalites = await EX005_Proposition.GetModaliteContactRecruteur();
                // The offer id is null when no offer is selected. It is passed to the with-offer
                // and 550 forms and to the confirmation page.
                var idOffre = SelectedProposition?.id;

                ReponseEnvoieProposition reponse;
                // The default branch covers Mail, Proposal550 and ProposalWithOffre550. Among
                // these, only Mail sends the "MAIL" channel, and the other two send
                // "MAIL_PROPOSITION".
                switch (ProposalType)
                {
                    case ProposalType.ProposalWithOffer:
                        reponse = await EX005_Proposition.PostEnvoiPropositionAvecOffre(new FormulairePropositionAvecOffre { idOffre = idOffre, intitule = IntituleProposition, message = MessageText, listCartesVisite = cartes, coordonneesDeContact = modalites });
                        break;
                    case ProposalType.ProposalWithoutOffer:
                        reponse = await EX005_Proposition.PostEnvoiPropositionSansOffre(new FormulairePropositionSansOffre { intitule = IntituleProposition, message = MessageText, listCartesVisite = cartes, coordonneesDeContact = modalites });
                        break;
                    default:
                        reponse = await EX005_Proposition.PostEnvoiProposalType550(new FormulaireProposition550 { canal = ProposalType == ProposalType.Mail ? "MAIL" : "MAIL_PROPOSITION", idOffre = idOffre, intitule = IntituleProposition, message = MessageText, listCartesVisite = cartes, coordonneesDeContact = modalites });
                        break;
                }

                // Cards already contacted for this offer are reported back; when every card was, nothing was sent.
                var dejaContactes = reponse?.listeIdCarteVisiteContactes?.Count ?? 0;
                // With three cards, one already contacted gives sent true and already-sent false.
                // Three contacted gives sent false and already-sent true. With zero cards and
                // nothing contacted, both are false.
                var parametres = new SendProposalNavigationParameters
                {
                    IsSentSuccessfully = dejaContactes < cartes.Count,
                    IsOfferAlreadySent = dejaContactes > 0 && dejaContactes == cartes.Count,
                    CartesDeVisite = cartes,
                    ProposalType = ProposalType,
                    IdOffer = idOffre
                };
                // The confirmation page receives the outcome under the "parametres" key.
                await NavigationService.NavigateAsync("SendProposalConfirmationPage", new NavigationParameters { { "parametres", parametres } });
            }
            catch (Exception e)
            {
                // Any failure, from the network calls or from the navigation, is logged and
                // reported with a single generic alert. The user stays on the page.
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur d'envoi de la proposition");
                await _pageDialogService.DisplayAlertAsync("", _configurationService.GetWording("SendProposalConfirmationPageFailedTop"), _configurationService.GetWording("Global.OK"));
            }
        }
    }
}
