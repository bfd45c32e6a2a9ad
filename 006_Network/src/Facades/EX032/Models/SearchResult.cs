using Network.Facades.EX032;
using Network.Facades.EX032.Models.Response;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models
{
    /// <summary>
    /// Search response: a total count, the ProfilMatch hits, filter results and paging output.
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// Read as sent, separately from the length of resultats.
        /// </summary>
        public int nombreResultats { get; set; }

        public List<ProfilMatch> resultats { get; set; }

        public List<Filtre> resultatsFiltres { get; set; }

        public ParametrestechniquesSortie parametresTechniques { get; set; }
    }
}
