/*
 * Contact sources numbered 0 to 4, and Unspecified is the default value.
 */
namespace LanteVan.Pages.ContactPopUp
{
    public enum TypeContact
    {
        Unspecified, Result, Promotion, Proposal, Dossier
    }
}
