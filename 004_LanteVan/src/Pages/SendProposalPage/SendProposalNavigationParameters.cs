using System.Collections.Generic;
using Network.Facades.EX005.Models;

namespace LanteVan.Pages.SendProposalPage
{
    /// <summary>
    /// Outcome of a sending, handed to SendProposalConfirmationPage under "parametres".
    /// </summary>
    public class SendProposalNavigationParameters
    {
        public bool IsSentSuccessfully { get; set; }

        public bool IsOfferAlreadySent { get; set; }

        public List<Cartesvisite> CartesDeVisite { get; set; }

        public ProposalType ProposalType { get; set; }

        public string IdOffer { get; set; }
    }
}
