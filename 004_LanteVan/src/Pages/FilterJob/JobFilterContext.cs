using System.Collections.Generic;

namespace LanteVan.Pages.FilterJob
{
    /// <summary>
    /// État de la liste des métiers et compétences partagé avec les convertisseurs des entêtes de groupe :
    /// nombre de résultats par catégorie et catégories dépliées ("voir plus")
    /// </summary>
    public static class JobFilterContext
    {
        public static Dictionary<string, int> Counters { get; set; }

        public static bool ShowMoreMetiers { get; set; }

        public static bool ShowMoreCompetences { get; set; }
    }
}
