using System;
using System.Linq;
using System.Threading.Tasks;
using LanteVan.ViewModels;
using Network.Facades.EX005;
using Network.Facades.EX005.Models;
using Network.Facades.EX006;
using Network.Facades.EX032.Models;
using Utilities.Services;
using Utilities.Services.ConfigurationService;

namespace LanteVan.Models.ViewModels.VMProposal
{
    /// <summary>
    /// ViewModel wrapping a proposal
    /// </summary>
    public class VMProposal : ViewModelBase
    {

        private IConfigurationService _configurationService;

        /// <summary>
        /// Profil du demandeur associé
        /// </summary>
        public Profil Profil;

        /// <summary>
        /// Name of the jobseaker sender
        /// </summary>
        public string ProfilName { get; set; }

        /// <summary>
        /// Datetime of the application
        /// </summary>
        public DateTime DateCandidature { get; private set; }

        /// <summary>
        /// Appliaction id
        /// </summary>
        public int? IdAmi { get; private set; }

        /// <summary>
        /// La proposition associé
        /// </summary>
        public ElementRecrutement ElementRecrutement { get; set; }

        /// <summary>
        /// Title of the proposal
        /// </summary>
        public string ProposalTitle { get; private set; }

        /// <summary>
        /// Card content
        /// </summary>
        public string IntituleVisiteCard { get; private set; }

        /// <summary>
        /// Card title
        /// </summary>
        public string VisitCardTitle { get; private set; }

        /// <summary>
        /// Message attached to the proposal
        /// </summary>
        private string _proposalMessage;

        /// <summary>
        /// Message attached to the proposal
        /// </summary>
        public string ProposalMessage
        {
            get => _proposalMessage;
            set => SetProperty(ref _proposalMessage, value);
        }

        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime CreationDate { get; private set; }

        /// <summary>
        /// Indicate if the proposal is actionnable
        /// </summary>
        public bool CanAcceptOrReject { get; set; }

        /// <summary>
        /// Indicate the offer which is the proposal is linked
        /// </summary>
        public string IdOffre { get; private set; }

        /// <summary>
        /// Status text
        /// </summary>
        private string _statusText;

        /// <summary>
        /// Status text
        /// </summary>
        public string StatusText
        {
            get => _statusText;
            set => SetProperty(ref _statusText, value);
        }

        /// <summary>
        /// Status text
        /// </summary>
        private string _statusTextCandidature;

        /// <summary>
        /// Status text
        /// </summary>
        public string StatusTextCandidature
        {
            get => _statusTextCandidature;
            set => SetProperty(ref _statusTextCandidature, value);
        }

        /// <summary>
        /// Status
        /// </summary>
        private VMProposalStatus _status;

        /// <summary>
        /// Status
        /// </summary>
        public VMProposalStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        /// <summary>
        /// Type of proposition
        /// </summary>
        public VMProposalType VMProposalType { get; private set; }

        /// <summary>
        /// Is the proposition a candidature
        /// </summary>
        public bool IsCandidature { get; private set; }

        /// <summary>
        /// Is the offre linked to the proposition
        /// </summary>
        public bool IsOffreLinked { get; private set; }

        /// <summary>
        /// 'Candidature' number
        /// </summary>
        public long IdCandidature { get; private set; }

        /// <summary>
        /// 'Origine' de la candidature
        /// </summary>
        public string OrigineCandidature { get; private set; }

        /// <summary>
        /// Contstructor d'Element De Dossier
        /// </summary>
        /// <param name="elementRecrutement">Element recrutement.</param>
        /// <param name="profilDemandeur">Profil from EX030/profil</param>
        public VMProposal(ElementRecrutement elementRecrutement, Profil profilDemandeur)
        {
            _configurationService = Utilities.Services.UtilitiesServicesLocator.ConfigurationService;
            ElementRecrutement = elementRecrutement;
            Profil = profilDemandeur;
            ProposalMessage = elementRecrutement.messageAccompagnementProposition;
            CreationDate = elementRecrutement.dateCreationProposition;
            DateCandidature = elementRecrutement.dateCreationCandidature;
            StatusText = elementRecrutement.libelleEtatElementRecrutement;


            VisitCardTitle = profilDemandeur?.cartesVisite?.Where(carte => carte?.idCarteVisite == System.Convert.ToInt64(elementRecrutement?.idCarteDeVisite)).FirstOrDefault()?.titre;
            if (string.IsNullOrEmpty(VisitCardTitle))
            {
                VisitCardTitle = profilDemandeur?.cibleProfessionnelle?.emploisRecherches?.FirstOrDefault()?.appellation?.libelle;
            }

            switch (StatusText)
            {
                case "Proposition envoyée":
                case "Candidature acceptée":
                    Status = VMProposalStatus.Sent;
                    break;
                case "Candidat intéressé":
                    Status = VMProposalStatus.CandidateInterested;
                    break;
                case "Candidature à traiter":
                    Status = VMProposalStatus.CandidateRequest;
                    break;
                default:
                    Status = VMProposalStatus.CandidateRejected;
                    break;
            }

            VMProposalType = VMProposalType.WithoutOffer;

            if (!string.IsNullOrWhiteSpace(elementRecrutement.nomCandidat) || !string.IsNullOrWhiteSpace(elementRecrutement.prenomCandidat))
            {
                if (Status == VMProposalStatus.CandidateInterested && profilDemandeur.consentement.anonyme)
                {
                    ProfilName = string.Empty;
                }
                else
                {
                    ProfilName = elementRecrutement.prenomCandidat + " " + elementRecrutement.nomCandidat;
                }
            }
        }

        /// <summary>
        /// Instantiate the VMProposal when the whole information is needed
        /// </summary>
        public void LoadMoreInformations()
        {
            ProposalTitle = ElementRecrutement.titreProposition;
            if (Profil.cartesVisite?.Count > 0)
            {
                IntituleVisiteCard = Profil.cartesVisite[0]?.accroche;
            }
            else
            {
                IntituleVisiteCard = "...";
            }
            IsCandidature = ElementRecrutement.idCandidature != default;
            this.IdOffre = this.ElementRecrutement.idOffre;

            if (IsCandidature)
            {
                IdCandidature = ElementRecrutement.idCandidature;
                OrigineCandidature = ElementRecrutement.origineCandidature == "CONSEILLER" ? _configurationService.GetWording("PropositionDetailPageOriginCandidatureFromOther") : _configurationService.GetWording("PropositionDetailPageOriginCandidatureFromJobSeaker");
                StatusTextCandidature = ElementRecrutement.libelleStatutCandidature;
                CreationDate = ElementRecrutement.dateCreationCandidature;
            }

            CanAcceptOrReject = ElementRecrutement.etatElementRecrutement == "A_TRAITEE" || ElementRecrutement.etatElementRecrutement == "INTERESSE" || ElementRecrutement.libelleEtatElementRecrutement == "Candidat intéressé";

            if (ElementRecrutement.etatElementRecrutement == "INTERESSE")
            {
                IdAmi = ElementRecrutement.idAmi;
            }

            IsOffreLinked = ElementRecrutement.idOffre != null;
            if (IsOffreLinked)
            {
                LoadMessage();
            }
        }

        private async Task LoadMessage()
        {
            try
            {
                var detailProposition = await EX005_Proposition.GetDetailProposition(ElementRecrutement.idProposition.ToString(), default, true);
                ProposalMessage = string.IsNullOrWhiteSpace(detailProposition.texteProposition) ? null : detailProposition.texteProposition;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(e, "Récupération du message de la proposition");
            }
        }

        /// <summary>
        /// This method trigger the step to make when the user reject the candidature
        /// </summary>
        /// <param name="reason"></param>
        internal void RejectProposal(string reason)
        {
            CanAcceptOrReject = false;
            StatusTextCandidature = ElementRecrutement.libelleStatutCandidature = reason;
            StatusText = _configurationService.GetWording("PropositionDetailPageCandidatureTextRejected");
            Status = VMProposalStatus.CandidateRejected;
            ElementRecrutement.etatElementRecrutement = "done";
        }

        /// <summary>
        /// This method trigger the step to make when the user accept the candidature
        /// </summary>
        internal void AcceptProposal()
        {
            CanAcceptOrReject = false;
            StatusTextCandidature = ElementRecrutement.libelleStatutCandidature = _configurationService.GetWording("PropositionDetailPageCandidatureTextRetained");
            StatusText = _configurationService.GetWording("PropositionDetailPageCandidatureTextRetained");
            Status = VMProposalStatus.Sent;
            ElementRecrutement.etatElementRecrutement = "done";
        }
    }
}
