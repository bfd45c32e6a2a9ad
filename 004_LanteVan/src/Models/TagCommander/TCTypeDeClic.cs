namespace LanteVan.Models.TagCommander
{
    public static class TCTypeDeClic
    {
        public const string VIDE = "typeClick=";
        public const string ACTION = "typeClick=A"; // action (= Bouton + toggle): ex: appel, rejeter
        public const string NAVIGATION = "typeClick=Navigation"; // navigation: ex:accueil, réglages
        public const string TELECHARGEMENT = "typeClick=Telechargement"; // téléchargement
        public const string SORTIE = "typeClick=Sortie"; // sorties vers un système extérieur
    }
}
