/*
 * Two proposal kinds, and WithOffer, as 0, is the default value.
 */
namespace LanteVan.Models.ViewModels.VMProposal
{
    public enum VMProposalType
    {
        WithOffer = 0,
        WithoutOffer = 1
    }
}
