/*
 * Place levels from COMMUNE up to CONTINENT, numbered 0 to 4 in order.
 */
namespace LanteVan.Pages.FilterPlace
{
    public enum EnumTypeLocalisation
    {
        COMMUNE, DEPARTEMENT, REGION, PAYS, CONTINENT
    }
}
