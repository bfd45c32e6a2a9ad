/*
 * Labels for the level below the sub-chapter, following the same rule: every value ends in '::'
 * and CHAPITRES_VIDE stands for an empty level. ENVOI_PROPOSITION_550 holds
 * 'Envoi_mail_avec_proposition::', which contains no number.
 */
namespace LanteVan.Models.TagCommander
{
    public static class TCSousSousChapitreClics
    {
        public const string CHAPITRES_VIDE = "::";
        public const string CHAPITRES_CONTACT = "Contact::";
        public const string CHAPITRES_RETENIR = "Retenir::";
        public const string CHAPITRES_REJETER = "Rejeter::";
        public const string ENVOI_PROPOSITION = "Envoi_proposition::";
        public const string ENVOI_PROPOSITION_550 = "Envoi_mail_avec_proposition::";
        public const string ENVOI_MAIL = "Envoi_mail::";
        public const string FILTRE = "Filtre::";
        public const string FAVORIS_AJOUT = "Favoris_ajout::";
        public const string SAUVEGARDE_RECHERCHE = "Sauvegarde_recherche::"; 
    }
}
