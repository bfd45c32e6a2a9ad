using System.Collections.Generic;
using Network.Facades.EX032.Models;

namespace Network.Facades.EX032.Models
{
    /// <summary>
    /// Body of a profile search: criteria, filters, paging settings, a keyword-suggestion switch
    /// and client identification.
    /// </summary>
    public class SearchQueryParameters
    {
        /// <summary>
        /// Nothing here creates these members, so each is null until set.
        /// </summary>
        public Criteres criteres { get; set; }

        public List<Filtre> filtres { get; set; }

        public ParametresTechniques parametresTechniques { get; set; }
        public bool modeSuggestionMotsCles { get; set; }
        public Identificationclient identificationClient { get; set; }
    }
}
