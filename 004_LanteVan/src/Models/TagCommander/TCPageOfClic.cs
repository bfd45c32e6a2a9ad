/*
 * Page-of-click parameters, each value already holding the 'PageOfClick=' key and its value. A
 * value with '::' names a section and a sub-page, as in 'Selection_cv::Dossier'. Names do not
 * always match values: PAGE_CLIC_ACCUEIL_DOSSIER holds 'Accueil_selectioncv', so check the value
 * rather than the name.
 */
namespace LanteVan.Models.TagCommander
{
    public static class TCPageOfClic
    {
        public const string PAGE_CLIC_ACCUEIL_RECHERCHES = "PageOfClick=Accueil_recherches";
        public const string PAGE_CLIC_ACCUEIL_DOSSIER = "PageOfClick=Accueil_selectioncv";
        public const string PAGE_CLIC_RESULTAT_RECHERCHE = "PageOfClick=Resultat_recherche";
        public const string PAGE_CLIC_FORMULAIRE_RECHERCHE = "PageOfClick=Formulaire_recherche";
        public const string PAGE_CLIC_ACCUEIL_PROPOSITION = "PageOfClick=Accueil_propositions";
        public const string PAGE_CLIC_DOSSIER = "PageOfClick=Selection_cv::Dossier";
        public const string PAGE_CLIC_DETAIL_PROPOSITION = "PageOfClick=Detail_proposition";
        public const string PAGE_CLIC_PROMOTION_PROFIL_DETAIL_CV = "PageOfClick=Promotion_profil::Detail_CV";
        public const string PAGE_CLIC_DETAIL_CV = "PageOfClick=Detail_CV";
        public const string PAGE_CLIC_PROPOSITIONS_LISTE_PROPOSITIONS = "PageOfClick=Propositions::Liste_propositions";
        public const string PAGE_CLIC_PARAMETRES = "PageOfClick=Parametres";
    }
}
