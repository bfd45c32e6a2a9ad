/*
 * Five proposal kinds numbered 0 to 4; Mail is the default value.
 */
namespace LanteVan.Pages.SendProposalPage
{
    public enum ProposalType
    {
        Mail, ProposalWithoutOffer, ProposalWithOffer, Proposal550, ProposalWithOffre550
    }
}
