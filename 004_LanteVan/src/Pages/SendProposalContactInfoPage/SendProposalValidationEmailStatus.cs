/*
 * Email check outcome with two values; EmailOk, as 0, is the default.
 */
namespace LanteVan.Pages.SendProposalContactInfoPage
{
    public enum SendProposalValidationEmailStatus
    {
        EmailOk, EmailError
    }
}
