/*
 * Search paging and scoring settings: start position, result cap, minimum score and tri, all ints.
 */
using Network.Facades.EX032.Models;

namespace Network.Facades.EX032.Models
{
    public class ParametresTechniques
    {

        public int positionDebut { get; set; }
        public int nombreMaximumResultats { get; set; }
        public int seuilScoreMinimum { get; set; }
        public int tri { get; set; }
    }
}
