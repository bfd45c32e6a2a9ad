/*
 * Four offer actions numbered 0 to 3; Prolong is the default value.
 */
namespace LanteVan.Pages.ListProposalsWithoutOffer
{
    public enum EnumActionStarted
    {
        Prolong, Reactivate, Suspend, Close
    }
}
