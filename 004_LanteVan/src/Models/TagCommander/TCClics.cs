/*
 * Click labels for the app's screens, grouped by screen in the comments. Unlike the PageOfClick,
 * eventType and typeClick pairs in the sibling classes, these are plain values with no 'key='
 * prefix. Words are joined by underscores, with accents mostly dropped. Because each member is
 * const, its value is copied into every compiled caller, so a changed value only reaches
 * assemblies that are rebuilt.
 */
namespace LanteVan.Models.TagCommander
{
    public static class TCClics
    {
        // =======
        // accueil
        // =======

        // menu burger
        public const string CONNEXION = "Connexion";
        public const string DECONNEXION = "Deconnexion";
        
        // historique
        public const string LANCER_RECHERCHE_SAUVEGARDEE = "Lancer_recherche_sauvegardee";
        public const string LANCER_RECHERCHE_HISTORIQUE = "Lancer_recherche_historique";
        // push
        public const string ACTIVATION_PUSH = "Activation_push";
        public const string DESACTIVATION_PUSH = "Desactivation_push";
        
        // =============
        // dossier de CV
        // =============
        
        // bouton voir détail
        public const string VOIR_DETAIL_CV = "Voir_detail_CV";
        public const string SELECTIONNER_CV = "Selectionner_CV";
        // popup
        public const string CONTACT = "Contact";
        /// <summary>
        /// Unlike the other labels, this value is bracketed text with spaces and accents, not an
        /// underscore label. Nothing in this class fills it in.
        /// </summary>
        public const string NOMBRE_DE_CV_SÉLECTIONNÉ = "[nombre de CV sélectionné]";
        public const string MAIL = "Mail";
        public const string TELEPHONE = "Telephone";
        /// <summary>
        /// Same text as TCSousChapitreClics.DOSSIER, but without its trailing '::' separator.
        /// </summary>
        public const string DOSSIER = "Dossier";
        public const string DESELECTIONNER_CV = "Deselectionner_CV";
        public const string CREER_DOSSIER = "Creer_dossier";
        public const string SUPPRIMER_DOSSIER = "Supprimer_dossier";
        public const string RENOMMER_DOSSIER = "Renommer_dossier";
        
        // ==================
        // liste propositions
        // ==================

        public const string VOIR_DETAIL_PROPOSITION = "Voir_detail_proposition";
        
        // ===========================
        // formulaire de recherche
        // ===========================

        public const string VOIR_PLUS_CRITERES = "Voir_plus_criteres";
        public const string AJOUT_FORMATIONS = "Ajout_formations";
        public const string AJOUT_LANGUES = "Ajout_langues";
        public const string AJOUT_PERMIS = "Ajout_permis";
        public const string AJOUT_LIEU = "Ajout_lieu";
        public const string SAUVEGARDER = "Sauvegarder";
        public const string SUPPRIMER_RECHERCHE_SAUVEGARDEE = "Supprimer_recherche_sauvegardee";
        /// <summary>
        /// TCSousSousChapitreClics.FILTRE holds 'Filtre::', a different word from 'Filtrer', so
        /// neither value can be built from the other.
        /// </summary>
        public const string FILTRER = "Filtrer";
        
        //Résultat de recherche
        
        public const string VOIR_PLUS_DE_RESULTATS = "Voir_plus_de_resultats";
        public const string FERMER_ASTUCE = "Fermer_astuce";
        public const string AJOUT_CV_AUX_FAVORIS = "Ajout_CV_aux_favoris";
        public const string RETRAIT_CV_DES_FAVORIS = "Retrait_CV_des_favoris";
        
        // mise en relation
        public const string MODALITES_CONTACT = "Modalites_contact";
        public const string SMS = "SMS";
        public const string TEL_MOBILE = "Tel_mobile";
        public const string TEL_FIXE = "Tel_fixe";
        public const string PROPOSITION = "Proposition";
        /// <summary>
        /// The name ends in 550 but the value does not, so the value alone cannot be told apart by
        /// that number.
        /// </summary>
        public const string MAIL_PROPOSITION_550 = "Mail_et_proposition";

        //Dossier
        
        public const string AJOUT_CV_DOSSIER = "Ajout_CV_dossier";
        public const string VALIDER = "Valider";
        public const string ANNULER = "Annuler";
        /// <summary>
        /// Matches TCSousChapitreClics.CHAPITRES_SUPPR_CV_DOSSIER without its '::', just as
        /// AJOUT_CV_DOSSIER matches CHAPITRES_AJOUT_CV_DOSSIER. Edit each pair together.
        /// </summary>
        public const string SUPPR_CV_DOSSIER = "Suppr_CV_dossier";
        public const string TELECHARGER_CV_JOINT = "Telecharger_CV_joint";
        
        // inscription
        public const string INSCRIPTION = "Inscription";
        public const string CREATION_ESPACE_RECRUTEUR = "Creation_espace_recruteur";
        public const string SANS_ESPACE_RECRUTEUR = "Sans_espace_recruteur";
        
        public const string ETABLISSEMENT_SUSPENDU_OU_EN_CESSATION = "Etablissement_suspendu_ou_en_cessation";
        public const string SESSION_EXPIREE = "Session_expiree";
        public const string AIDE = "Aide"; // toutes les pages

        // popup avis
        public const string BOUTON_NOTER = "Bouton_noter";
        public const string BOUTON_NONMERCI = "Bouton_nonmerci";
        public const string BOUTON_COMMENTER = "Bouton_commenter";

        // POPUP CV DEPULIE
        public const string POPUP_CV_DEPULIE = "Popup_CV_depulie";
        /// <summary>
        /// RETENIR and REJETER appear again as 'Retenir::' and 'Rejeter::' in
        /// TCSousSousChapitreClics. Renaming one side leaves the two levels out of step.
        /// </summary>
        public const string RETENIR = "Retenir";
        public const string REJETER = "Rejeter";
        public const string CONSERVER = "Conserver";

        //MAIL_CONSEILLER
        public const string MAIL_CONSEILLER = "Mail_conseiller";
        // liste des offres 
        public const string OFFRE_SUSPENDRE = "Offre_Suspendre";
        /// <summary>
        /// All four offer actions have the same text as the TCSousChapitreClics constants of the
        /// same names, which add '::'.
        /// </summary>
        public const string OFFRE_REACTIVER = "Offre_Reactiver";
        public const string OFFRE_PROLONGER = "Offre_Prolonger";
        public const string OFFRE_CLOTURER = "Offre_Cloturer";
        
        //MAIL avis détail promotion
        public const string MAIL_AVIS = "Mail_Avis";
    }
}
