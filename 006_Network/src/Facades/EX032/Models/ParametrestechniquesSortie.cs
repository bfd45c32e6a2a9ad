/*
 * Paging and status returned with a SearchResult: debut, fin, a numeric statut and its message.
 */
using Network.Facades.EX032.Models;

namespace Network.Facades.EX032.Models
{
    public class ParametrestechniquesSortie
    {

        public int debut { get; set; }
        public int fin { get; set; }
        public int statut { get; set; }
        public string message { get; set; }
    }
}
