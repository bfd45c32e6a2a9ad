/*
 * Sub-chapter labels, each ending with the '::' separator. CHAPITRES_VIDE is the separator alone,
 * standing for an empty level. Several values repeat a TCClics label plus '::', such as the
 * Offre_* ones and Ajout_CV_dossier.
 */
namespace LanteVan.Models.TagCommander
{
    public static class TCSousChapitreClics
    {
        public const string DOSSIER = "Dossier::";
        public const string CHAPITRES_VIDE = "::";
        // liste des offres 
        public const string OFFRE_SUSPENDRE = "Offre_Suspendre::";
        public const string OFFRE_REACTIVER = "Offre_Reactiver::";
        public const string OFFRE_PROLONGER = "Offre_Prolonger::";
        public const string OFFRE_CLOTURER = "Offre_Cloturer::";
        public const string CHAPITRES_CONTACT = "Contact::";
        public const string CHAPITRES_LISTE_PROPOSITION = "Liste_propositions::";
        public const string CHAPITRES_INCITATION_CONNEXION = "Incitation_connexion::";
        public const string CHAPITRES_AJOUT_CV_DOSSIER = "Ajout_CV_dossier::";
        public const string CHAPITRES_SUPPR_CV_DOSSIER = "Suppr_CV_dossier::";
    }
}
