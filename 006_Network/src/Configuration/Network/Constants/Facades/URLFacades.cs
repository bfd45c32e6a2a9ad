using Utilities.Services;

namespace Configuration.Network.Constants.Facades
{
    public static class URLFacades
    {
        public static StaticFacadesEventManager staticFacadesEventManager = new StaticFacadesEventManager();

        /// <summary>
        /// Url du serveur facade 
        /// </summary>
        public static string URL_FACADE_SERVER_ROOT = UtilitiesServicesLocator.ConfigurationService.GetFeature("SOCLE.MigrationAM7") ?
            UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.Facades.RootUrl.AM7") : UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.Facades.RootUrl");
        /// <summary>
        /// EX005- URL EX005-MODALITE-CONTACT
        /// </summary>
        public static string URL_EX005_MODALITE_CONTACT => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/propositions/modalites-contact";

        /// <summary>
        /// EX005- URL ENVOI PROPOSITION SANS OFFRE
        /// </summary>
        public static string URL_EX005_ENVOI_PROPOSITION_SANS_OFFRE => URL_FACADE_SERVER_ROOT + "ami-recruteur/v3/propositions/";

        /// <summary>
        /// EX005- URL ENVOI PROPOSITION MO550
        /// </summary>
        public static string URL_EX005_ENVOI_PROPOSITION_550 => URL_FACADE_SERVER_ROOT + "ami-recruteur/v4/propositions/";

        /// <summary>
        /// EX005- URL RECUPERATION PROPOSITION
        /// </summary>
        public static string URL_EX005_RECUPERATION_PROPOSITION => URL_FACADE_SERVER_ROOT + "ami-recruteur/v3/propositions/";

        /// <summary>
        /// EX005 - URL RECUPERATION AMIS IDRCI
        /// </summary>
        public static string URL_EX005_RECUPERATION_AMIS_IDRCI => URL_FACADE_SERVER_ROOT + "ami-recruteur/v3/actes-metier?idRci=";

        /// <summary>
        /// URL retenir une candidature
        /// </summary>
        public static string URL_EX005_RETENIR_CANDIDATURE => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/candidatures/<idCandidature>/acceptation";

        /// <summary>
        /// URL rejeter une candidature
        /// </summary>
        public static string URL_EX005_REJECT_CANDIDATURE => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/candidatures/<idCandidature>/refus";

        /// <summary>
        /// EX005- URL RETAIN PROFILE WITHOUT OFFER
        /// </summary>
        public static string URL_EX005_RETAIN_CANDIDATURE_WITHOUT_OFFER => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/candidatures/pce/<idAmi>/acceptation";

        /// <summary>
        /// EX005- URL REJECT PROFILE WITHOUT OFFER
        /// </summary>
        public static string URL_EX005_REJECT_CANDIDATURE_WITHOUT_OFFER => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/candidatures/pce/<idAmi>/refus";

        /// <summary>
        /// URL action "recruter" un profil n'ayant pas déposé de candidature
        /// </summary>
        public static string URL_EX005_RETAIN_CV_PROMOTION => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/promotions-de-profils/<idPromotion>/recrutement";

        /// <summary>
        /// URL action "Refusé" un profil n'ayant pas déposé de candidature
        /// </summary>
        public static string URL_EX005_REJECT_CV_PROMOTION => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/promotions-de-profils/<idPromotion>/refus";

        /// <summary>
        /// URL prolonger la promotion d'un profil n'ayant pas déposé de candidature
        /// </summary>
        public static string URL_EX005_EXTEND_CV_PROMOTION => URL_FACADE_SERVER_ROOT + "ami-recruteur/v1/promotions-de-profils/<idPromotion>/prolongation";

        /// <summary>
        /// EX006- URL RECUPERATION LISTES DES DOSSIERS
        /// </summary>
        public static string URL_EX006_RECUPERATION_DOSSIERS => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers/";

        /// <summary>
        /// EX006 - URL ELEMENTS RECRUTEMENT
        /// </summary>
        public static string URL_EX006_ELEMENTS_RECRUTEMENT => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/elements?lite=false&sousdossiers=true";

        /// <summary>
        /// EX006- URL AJOUT ELEMENT A UN DOSSIER
        /// </summary>
        public static string URL_EX006_AJOUT_ELEMENT_A_UN_DOSSIER => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers/<IDDOSSIER>/copier/elements";

        /// <summary>
        /// EX006- URL SUPPRESSION ELEMENT A UN DOSSIER
        /// </summary>
        public static string URL_EX006_SUPRESSION_ELEMENT_A_UN_DOSSIER => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers/<IDDOSSIER>/supprimer/elements";

        /// <summary>
        /// EX006 - URL VISUALISATION_ELEMENT_A_UN_DOSSIER
        /// </summary>
        public static string URL_EX006_VISUALISATION_ELEMENT_DOSSIER => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers/<IDDOSSIER>/elements";

        /// <summary>
        /// EX006- URL CREATION D'UN DOSSIER
        /// </summary>
        public static string URL_EX006_CREATION_DOSSIER => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers/";

        /// <summary>
        /// URL dossier propositions sans offre 
        /// </summary>
        public static string URL_EX006_LISTE_PROPOSITION_SANS_OFFRE => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v3/propositions-contact-emploi/elements";

        /// <summary>
        /// EX006- URL DOSSIER DETAIL DE L'OFFRE
        /// </summary>
        public static string URL_EX006_DETAIL_OFFRE => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v3/projets-recrutement/<IDOFFRE>/elements";

        /// <summary>
        /// EX006- URL DOSSIER RECUPERATION DES OFFRES
        /// </summary>
        public static string URL_EX006_OFFRES => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/projets-recrutement";

        /// <summary>
        /// EX006- URL DOSSIER Promotion de profil
        /// </summary>
        public static string URL_EX006_PROMOTION_PROFILS => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v3/promotions-profil/elements";

        /// <summary>
        /// EX006- URL RENOMME DOSSIER
        /// </summary>
        public static string URL_EX006_RENOMME_DOSSIER => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers/<IDDOSSIER>/nom/";

        /// <summary>
        /// EX006- URL SUPRIMER DOSSIER
        /// </summary>
        public static string URL_EX006_SUPRIMER_DOSSIER => URL_FACADE_SERVER_ROOT + "dossier-recrutement/v1/profils-selectionnes/dossiers?id=";

        /// <summary>
        /// EX007- URL ESPACE RECRUTEUR
        /// </summary>
        public static string URL_EX007_ESPACE_RECRUTEUR => URL_FACADE_SERVER_ROOT + "recruteur/v1/informations-entreprise/etablissement";

        /// <summary>
        /// EX007- URL ESPACES ENTREPRISE
        /// </summary>
        public static string URL_EX007_ESPACES_ENTREPRISE => URL_FACADE_SERVER_ROOT + "recruteur/v1/espaces-entreprise";

        /// <summary>
        /// EX008 -URL OFFRES FORMATTEES
        /// </summary>
        public static string URL_EX008_OFFRES_LIGHT => URL_FACADE_SERVER_ROOT + "offre-gestion/v1/offres?lite=true";

        /// <summary>
        /// EX008- URL OFFRES FORMATTEES
        /// </summary>
        public static string URL_EX008_OFFRES_DETAIL => URL_FACADE_SERVER_ROOT + "offre-gestion/v1/offres/<IDOFFRE>";

        /// <summary>
        /// EX008 -URL SUSPENDRE
        /// </summary>
        public static string URL_EX008_OFFRES_SUSPENSION => URL_FACADE_SERVER_ROOT + "offre-gestion/v1/offres/<IDOFFRE>/suspension";

        /// <summary>
        /// EX008 - URL REACTIVER 
        /// </summary>
        public static string URL_EX008_OFFRES_REACTIVER => URL_FACADE_SERVER_ROOT + "offre-gestion/v1/offres/<IDOFFRE>/reactivation";

        /// <summary>
        /// EX008- URL PROLONGER
        /// </summary>
        public static string URL_EX008_OFFRES_PROLONGER => URL_FACADE_SERVER_ROOT + "offre-gestion/v1/offres/<IDOFFRE>/prolongation";

        /// <summary>
        /// EX008- URL ANNULER
        /// </summary>
        public static string URL_EX008_OFFRES_ANNULER => URL_FACADE_SERVER_ROOT + "offre-gestion/v1/offres/<IDOFFRE>/annulation";

        /// <summary>
        /// Ex018 - URL RECHERCHE EMPLOI MULTILIEUX 
        /// </summary>
        public static string URL_EX018_RECHERCHE_AUTOCOMPLETION_MULTILIEUX => URL_FACADE_SERVER_ROOT + "nomenclature/v1/lieux/multilieux/";

        /// <summary>
        /// EX018- URL NOMENCLATURE
        /// </summary>
        public static string URL_EX018_NOMENCLATURE => URL_FACADE_SERVER_ROOT + "nomenclature/v1/nomenclatures?consommateur=ENTREPRISE";

        /// <summary>
        /// EX018- URL DOMAINE FORMATION
        /// </summary>
        public static string URL_EX018_DOMAINE_FORMATION => URL_FACADE_SERVER_ROOT + "nomenclature/v1/formations/domaines";

        /// <summary>
        /// Ex018 - URL Disponibilités
        /// </summary>
        public static string URL_EX018_DISPONIBILITES => URL_FACADE_SERVER_ROOT + "nomenclature/v1/disponibilites";

        /// <summary>
        /// Ex018 - URL Durees de travail
        /// </summary>
        public static string URL_EX018_DUREES_TRAVAIL => URL_FACADE_SERVER_ROOT + "nomenclature/v1/dureestravail/";

        /// <summary>
        /// EX018 - URL AUTOCOMPLETION METIER COMPETENCE
        /// </summary>
        public static string URL_EX018_AUTOCOMPLETION_METIER_COMPETENCE => URL_FACADE_SERVER_ROOT + "nomenclature/v1/dictionnaires/recherche/?metier={METIER}&competence={COMPETENCE}&permis=false&langue=false&libelle=";

        /// <summary>
        /// Ex018 - URL Types de contrats de travail
        /// </summary>
        public static string URL_EX018_CONTRACTS => URL_FACADE_SERVER_ROOT + "nomenclature/v1/contrats/";

        /// <summary>
        /// Ex018 - URL Langues
        /// </summary>
        public static string URL_EX018_LANGUES => URL_FACADE_SERVER_ROOT + "nomenclature/v1/langues/";

        /// <summary>
        /// Ex018 - URL Niveaux des Langues
        /// </summary>
        public static string URL_EX018_NIVEAUX_LANGUE => URL_FACADE_SERVER_ROOT + "nomenclature/v1/langues/niveaux-v2";

        /// <summary>
        /// Ex018 - URL Types de permis
        /// </summary>
        public static string URL_EX018_PERMIS => URL_FACADE_SERVER_ROOT + "nomenclature/v1/permis";

        /// <summary>
        /// EX032 - URL SEARCH CRITERIA
        /// </summary>
        public static string URL_EX032_SEARCH_CRITERIA => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v3/profils/recherche";

        /// <summary>
        /// URL Recherche de profils
        /// </summary>
        public static string URL_EX032_SEARCH_PROFILS => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v3/profils";

        /// <summary>
        /// URL Signalement de profil
        /// </summary>
        public static string URL_EX032_REPORT_PROFIL => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v1/signalement";

        /// <summary>
        /// EX032 - URL LIRE UN PROFIL a marquer comme lu
        /// </summary>
        public static string URL_EX032_LIRE_PROFIL => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v1/profils/<IDRCIPROFIL>/lire";

        /// <summary>
        /// URL Abonnement ou liste des abonnements
        /// </summary>
        public static string URL_EX032_ABONNEMENTS => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v1/abonnements";

        /// <summary>
        /// EX-032 - URL REFERENCE SDR
        /// </summary>
        public static string URL_EX032_REFERENCE_SDR => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v1/referencesdr";

        /// <summary>
        /// URL Activer ou désactiver les notification Push d'un abonnement
        /// </summary>
        public static string URL_EX032_ACTIVATE_PUSH => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v1/abonnements/<IDABONNEMENT>/notification?activer=<DESIREDSTATE>";

        /// <summary>
        /// URL Download File
        /// </summary>
        public static string URL_EX032_DOWNLOAD_FILE => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v2/profils/<IDRCIPROFIL>/documents/<IDGED>";

        /// <summary>
        /// EX032 - URL LIBELLE MOBILITE
        /// </summary>
        public static string URL_EX032_MOBILITY_LABEL => URL_FACADE_SERVER_ROOT + "restitutionpfcem/v1/mobilite?code=<CODE>&typeLieu=<TYPELIEU>";

    }
}
