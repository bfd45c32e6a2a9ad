/*
 * Dossier statuses where NOTDEFINED, as 0, is the default for any unset field.
 */
namespace LanteVan.Pages.Acceuil.OngletDossier
{
    public enum StatutPDP
    {
        NOTDEFINED = 0,
        DECOUVRIR = 1,
        CONSERVEE = 2,
        NON_RETENUE = 3,
        RETENUE = 4
    }

}
