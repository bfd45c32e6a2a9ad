namespace LanteVan.Models.TagCommander
{
    /// <summary>
    /// Pages LanteVan
    /// </summary>
    class TCPages
    {
        #region Constantes Publiques

        /// <summary>
        /// Noms des pages de l'application LanteVan
        /// </summary>
        public const string PAGE_ENVOI_PROPOSITION_UNITAIRE = "Envoi_proposition_unitaire";
        public const string PAGE_ENVOI_PROPOSITION550_UNITAIRE = "Envoi_mail_avec_proposition_unitaire";
        public const string PAGE_ENVOI_PROPOSITION_GROUPE = "Envoi_proposition_groupe";
        public const string PAGE_ENVOI_PROPOSITION550_GROUPE = "Envoi_mail_avec_proposition_groupe";
        public const string PAGE_UNITAIRE_SANS_OFFRE = "Unitaire_sans_offre";
        public const string PAGE_UNITAIRE_AVEC_OFFRE = "Unitaire_avec_offre";
        public const string PAGE_GROUPE_UNITAIRE_SANS_OFFRE = "Groupe_sans_offre";
        public const string PAGE_GROUPE_UNITAIRE_AVEC_OFFRE = "Groupe_avec_offre";
        public const string PAGE_FREQUENCE_NOTIFICATION = "Frequence_notifications";

        public const string PAGE_ONBOARDING = "Onboarding";
        public const string PAGE_PE_CONNECT = "Pe_connect";
        public const string PAGE_ACCUEIL_RECHERCHES = "Accueil_recherches";
        public const string PAGE_ACCUEIL_DOSSIER = "Accueil_selectioncv";
        public const string PAGE_ACCUEIL_PROPOSITION = "Accueil_propositions";
        public const string PAGE_FORMULAIRE_RECHERCHE = "Formulaire_recherche";
        public const string PAGE_RESULTAT_RECHERCHE = "Resultat_recherche";
        public const string PAGE_FILTRES = "Filtres";
        public const string PAGE_DETAIL_CV = "Detail_CV";
        public const string PAGE_DOSSIER = "Dossier";
        public const string PAGE_LISTE_PROPOSITIONS = "Liste_propositions";
        public const string PAGE_DETAIL_PROPOSITION = "Detail_proposition";
        public const string PAGE_LISTE = "Liste";
        public const string PAGE_CGU = "CGU";
        #endregion
    }

    /// <summary>
    /// Noms des classes de visiteurs
    /// </summary>
    public static class TCCategorieVisiteur
    {
        /// <summary>
        /// Utilisateur non authentifié
        /// </summary>
        public const string UTILISATEUR_NON_AUTHENTIFIE = "Categorie_Visiteur=5";

        /// <summary>
        /// Recruteur certifié
        /// </summary>
        public const string RECRUTEUR_CERTIFIE = "Categorie_Visiteur=6";

        /// <summary>
        /// Recruteur non certifié
        /// </summary>
        public const string RECRUTEUR_NON_CERTIFIE = "Categorie_Visiteur=7";
    }

    /// <summary>
    /// Constantes des chapitres LanteVan utilisables pour des clics
    /// </summary>
    public static class TCChapitresClics
    {
        /// <summary>
        /// Authentification
        /// </summary>
        public const string CHAPITRES_AUTHENTIFICATION = "Name=Authentification::";

        /// <summary>
        /// L'utilisateur n'a pas encore d'espace recruteur
        /// </summary>
        public const string CHAPITRES_SANS_ESPACE_RECRUTEUR = "Name=Authentification::";

        /// <summary>
        /// Accueil Recherches
        /// </summary>
        public const string CHAPITRES_ACCUEIL_RECHERCHES = "Name=Accueil_recherches::";

        /// <summary>
        /// Formulaire Recherches
        /// </summary>
        public const string CHAPITRES_FORMULAIRE_RECHERCHES = "Name=Formulaire_recherche::";

        /// <summary>
        /// Accueil Selection
        /// </summary>
        public const string CHAPITRES_ACCUEIL_SELECTION = "Name=Accueil_selectioncv::";

        /// <summary>
        /// Accueil Propositions
        /// </summary>
        public const string CHAPITRES_ACCUEIL_PROPOSITION = "Name=Accueil_propositions::";

        /// <summary>
        /// Sélection de CV
        /// </summary>
        public const string CHAPITRES_SELECTION = "Name=Selection_cv::";

        /// <summary>
        /// Résultat de recherche
        /// </summary>
        public const string CHAPITRES_RESULTAT_RECHERCHE = "Name=Resultat_recherche::";

        /// <summary>
        /// Incitation à la connexion
        /// </summary>
        public const string CHAPITRES_INCITATION_CONNEXION = "Name=Incitation_connexion::";

        /// <summary>
        /// Constante TC pour envoyer un clic sur le bouton "Contact" d'une proposition envoyée par un conseiller
        /// en utilisant la méthode SendClick.
        /// </summary>
        public const string CHAPITRES_DETAIL_PROPOSITION_CONTACT = "Name=Detail_proposition::Contact::";

        /// <summary>
        /// Constante TC de base pour la page détail d'une proposition envoyée par un conseiller
        /// </summary>
        public const string CHAPITRES_DETAIL_PROPOSITION = "Name=Detail_proposition::";

        /// <summary>
        /// Constante TC pour enregistrer le clic sur le bouton retenir la candidature d'une proposition envoyée par un conseiller
        /// </summary>
        public const string CHAPITRES_DETAIL_PROPOSITION_RETENIR = "Name=Detail_proposition::Retenir::";

        /// <summary>
        /// Constante TC pour enregistrer le clic sur le bouton Rejeter la candidature d'une proposition envoyée par un conseiller
        /// </summary>
        public const string CHAPITRES_DETAIL_PROPOSITION_REJETER = "Name=Detail_proposition::Rejeter::";

        /// <summary>
        /// Constante TC pour la page détail d'un CV
        /// </summary>
        public const string CHAPITRES_DETAIL_CV = "Name=Detail_CV::";

        /// <summary>
        /// Constante TC pour la promotion de profil depuis le détail d'un CV
        /// </summary>
        public const string CHAPITRES_PROMOTION_PROFIL_DETAIL_CV = "Name=Promotion_profil::Detail_CV::";

        /// <summary>
        /// Constante TC pour la page liste des propositions
        /// </summary>
        public const string CHAPITRES_LISTE_PROPOSITIONS = "Name=Liste_propositions::";

        /// <summary>
        /// Constante TC pour la section de la page des paramètres
        /// </summary>
        public const string CHAPITRES_PARAMETRES = "Name=Parametres::";
    }

    /// <summary>
    /// Constantes des chapitres LanteVan utilisables pour des vues de page 
    /// </summary>
	public static class TCChapitresPages
    {
        /// <summary>
        /// Constante de base pour envoyer une page vue TC
        /// </summary>
        public const string CHAPITRE_VIDE = "Name=";

        /// <summary>
        /// Constante TC pour envoyer une page vue sur le détail d'une offre
        /// </summary>
        public const string DETAIL_OFFRE = "Name=Detail_offre::";

        #region Constantes pour le process d'envoi de proposition (2.0.0)
        /// <summary>
        /// Constante 2.0 de base pour envoyer le début du process d'envoi de proposition en 3 étapes (form. coord. => confirm. => acquittement)
        /// </summary>
        public const string CHAPITRES_PROPOSITION_COORDONNEES = "Name=Proposition::Coordonnees::";

        /// <summary>
        /// Constante TC pour la page des coordonnées de l'envoi de mail avec proposition
        /// </summary>
        public const string CHAPITRES_PROPOSITION_COORDONNEES_550 = "Name=Mail_avec_proposition::Coordonnees::";

        /// <summary>
        /// Constante 2.0 de base pour envoyer le début du process d'envoi de proposition donc la page de confirmation d'envoi
        /// </summary>
        public const string CHAPITRES_PROPOSITION_CONFIRMATION = "Name=Proposition::Confirmation::";

        /// <summary>
        /// Constante TC pour la page de confirmation de l'envoi de mail avec proposition
        /// </summary>
        public const string CHAPITRES_PROPOSITION_CONFIRMATION_550 = "Name=Mail_avec_proposition::Confirmation::";

        /// <summary>
        /// Constante de base pour la section environnement proposition
        /// </summary>
        public const string CHAPITRES_PROPOSITION = "Name=Proposition::";

        /// <summary>
        /// Constante de base pour la section environnement mail avec proposition
        /// </summary>
        public const string CHAPITRES_PROPOSITION_550 = "Name=Mail_avec_proposition::";
        #endregion

        /// <summary>
        /// Constante TC pour enregistrer la page propositions
        /// </summary>
        public const string CHAPITRES_PROPOSITIONS = "Name=Propositions::";

        /// <summary>
        /// Constante TC pour enregistrer la page recherche de cv
        /// </summary>
        public const string CHAPITRES_RECHERCHE_CV = "Name=Recherche_cv::";

        /// <summary>
        /// Constante TC pour enregistrer la page selection_cv
        /// </summary>
        public const string CHAPITRES_SELECTION_CV = "Name=Selection_cv::";

        /// <summary>
        /// Constante TC pour envoyer un vue sur les page d'information sur lantevan
        /// </summary>
        public const string CHAPITRES_INFORMATIONS_LANTEVAN = "Name=Informations_LanteVan::";

        /// <summary>
        /// Constante TC pour enregistrer les vues des pdf de promotion profil
        /// </summary>
        public const string CHAPITRES_PROMOTION_PROFIL = "Name=Promotion_profil::";
    }
    
}
