/*
 * Tag kinds, MOTCLE, METIER and COMPETENCE, numbered 0 to 2 in order.
 */
namespace LanteVan.Pages.FilterJob
{
    public enum EnumTypeTagMetier
    {
        MOTCLE, METIER, COMPETENCE
    }
}
