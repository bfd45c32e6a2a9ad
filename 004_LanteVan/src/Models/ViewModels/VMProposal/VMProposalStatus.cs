/*
 * Proposal statuses with explicit values 0 to 3, where Sent is the default.
 */
namespace LanteVan.Models.ViewModels.VMProposal
{
    public enum VMProposalStatus
    {
        Sent = 0,
        CandidateInterested = 1,
        CandidateRejected = 2,
        CandidateRequest = 3
    }
}
