/*
 * Phone check outcome with two values; PhoneOK, as 0, is the default.
 */
namespace LanteVan.Pages.SendProposalContactInfoPage
{
    public enum SendProposalValidationPhoneStatus
    {
        PhoneOK, PhoneError
    }
}
