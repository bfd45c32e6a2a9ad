/*
 * One search hit: the individual's id, their Profil, a score and the int id of the matching card.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class ProfilMatch
    {
        public long idIndividu { get; set; }

        public Profil profil { get; set; }

        public int score { get; set; }

        public int idCarteVisite { get; set; }
    }
}
