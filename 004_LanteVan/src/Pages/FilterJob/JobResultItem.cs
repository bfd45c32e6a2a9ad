using Network.Facades.EX018;

namespace LanteVan.Pages.FilterJob
{
    /// <summary>
    /// Ligne de la liste de la page de choix du métier : un métier, une compétence ou le mot-clé saisi
    /// </summary>
    public class JobResultItem
    {
        public string Value { get; set; }
        public EnumTypeTagMetier CategoryEnum { get; set; }
        public Metier Metier { get; set; }
    }
}
