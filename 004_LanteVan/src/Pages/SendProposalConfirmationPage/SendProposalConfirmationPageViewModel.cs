/*
 * Shows the result of sending a proposal. On navigation it takes the send outcome passed by the
 * previous page and derives the flags the page binds to. It also reports at most one screen tag,
 * chosen by recipient count, proposal type and offer id. The certified state is read once in the
 * constructor and decides how the incoming parameters set those flags. The finish command later
 * goes two levels back for the listed proposal types and logs any navigation error instead of
 * throwing.
 */
using System;
using LanteVan.Pages.SendProposalPage;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.ViewModels;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Utilities.AOP.SafeCommand;
using Utilities.Services;

namespace LanteVan.Pages.SendProposalConfirmationPage
{
	public class SendProposalConfirmationPageViewModel : ViewModelBase
	{
        private SendProposalNavigationParameters sendProposalNavigationParameters;
        private bool isOfferAlreadySent;
        private bool isSentSuccessfully;

        /// <summary>
        /// True when the authentication service reports the user as uncertified, and false when no
        /// service is given. The parameters setter can clear it but never sets it back to true.
        /// </summary>
        private bool isNotCertified;
        

        public SendProposalNavigationParameters SendProposalNavigationParameters
		{
			get => sendProposalNavigationParameters;

			set
			{
                // Certified users take both outcome flags straight from the parameters.
                if (!IsNotCertified)
                {
                    IsSentSuccessfully = value.IsSentSuccessfully;
                    IsOfferAlreadySent = value.IsOfferAlreadySent;
                }
                else
                {
                    // IsNotCertified is already true in this branch, so it simply becomes
                    // value.IsSentSuccessfully: a successful send keeps it true and a failed one
                    // clears it, after which later sets use the branch above. IsSentSuccessfully
                    // is not copied in this branch.
                    IsNotCertified = value.IsSentSuccessfully && IsNotCertified;
                    IsOfferAlreadySent = value.IsOfferAlreadySent;
                    
                }
                
				// Stored after the flags are derived, so the change notification for the
				// parameters comes last.
				SetProperty(ref sendProposalNavigationParameters, value);
			}
		}

		public bool IsOfferAlreadySent
		{
			get => isOfferAlreadySent;

			set => SetProperty(ref isOfferAlreadySent, value);
		}

		public bool IsSentSuccessfully
		{
			get => isSentSuccessfully;

			set => SetProperty(ref isSentSuccessfully, value);
		}

        public bool IsNotCertified
        {
            get => isNotCertified;

            set => SetProperty(ref isNotCertified, value);
        }

        DelegateCommand proposalFinishedCommand;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public DelegateCommand ProposalFinishedCommand => proposalFinishedCommand ?? (proposalFinishedCommand = new DelegateCommand(ExecuteProposalFinishedCommand));


        public SendProposalConfirmationPageViewModel(INavigationService navigationService, IAuthenticateUserService authenticateUserService)
			: base(navigationService)
		{
            // A null service makes the comparison false, so the user is treated as certified.
            IsNotCertified = authenticateUserService?.CertifiedState == CertifiedState.UnCertified;
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// Without the key, the parameters from an earlier navigation, if any, are kept and
			// tagged again below.
			if (parameters.ContainsKey("parametres"))
			{
				SendProposalNavigationParameters = parameters.GetValue<SendProposalNavigationParameters>("parametres");
			}

            // A null parameter object or card list makes the comparison false, so a missing list
            // is tagged as a single-recipient send in the branch below. For example, three cards
            // with Proposal550 and an IdOffer send the group-with-offer mail tag.
            if (SendProposalNavigationParameters?.CartesDeVisite?.Count > 1)
            {
                if (SendProposalNavigationParameters.ProposalType == ProposalType.ProposalWithOffer)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Proposition::Confirmation::Groupe_avec_offre", "eventType=screen" });
                }
                else if(SendProposalNavigationParameters.ProposalType == ProposalType.Proposal550 || SendProposalNavigationParameters.ProposalType == ProposalType.ProposalWithOffre550)
                {
                    // For the two 550 types the tag depends on IdOffer, not on the type name, so a
                    // ProposalWithOffre550 without an offer id is still tagged as without offer.
                    if (SendProposalNavigationParameters.IdOffer != null)
                    {
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Mail_avec_proposition::Confirmation::Groupe_avec_offre", "eventType=screen" });
                    }
                    else
                    {
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Mail_avec_proposition::Confirmation::Groupe_sans_offre", "eventType=screen" });
                    }
                }
                else
                {
                    // Remaining types, such as Mail and ProposalWithoutOffer, are tagged as
                    // without offer.
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Proposition::Confirmation::Groupe_sans_offre", "eventType=screen" });
                }
            }
            else if (SendProposalNavigationParameters != null)
            {
                if (SendProposalNavigationParameters.ProposalType == ProposalType.ProposalWithOffer)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Proposition::Confirmation::Unitaire_avec_offre", "eventType=screen" });
                }
                else if (SendProposalNavigationParameters.ProposalType == ProposalType.Proposal550 || SendProposalNavigationParameters.ProposalType == ProposalType.ProposalWithOffre550)
                {
                    if (SendProposalNavigationParameters.IdOffer != null)
                    {
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Mail_avec_proposition::Confirmation::Unitaire_avec_offre", "eventType=screen" });
                    }
                    else
                    {
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Mail_avec_proposition::Confirmation::Unitaire_sans_offre", "eventType=screen" });
                    }
                }
                else
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { $"Name=Proposition::Confirmation::Unitaire_sans_offre", "eventType=screen" });
                }
            }

            

        }

        [SafeCommandAsync]
        private async void ExecuteProposalFinishedCommand()
        {
            try
            {
                // Each listed type goes two pages back up the navigation stack, and any other type
                // leaves the page open.
                switch (SendProposalNavigationParameters.ProposalType)
                {
                    case ProposalType.Mail:
                    case ProposalType.ProposalWithOffer:
                    case ProposalType.ProposalWithoutOffer:
                    case ProposalType.Proposal550:
                    case ProposalType.ProposalWithOffre550:
                        await NavigationService.NavigateAsync($"../../");
                        break;


                }
            }
            catch (Exception e)
            {
                // Failures from the switch or the navigation are logged rather than rethrown,
                // since an async void method cannot pass them to a caller.
                Utilities.Services.UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de navigation");
            }
        }
    }
}
