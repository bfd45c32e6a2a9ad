/*
 * Contract duration range from min to max, in the unit given by unite.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class Dureecontrat
    {
        public int min { get; set; }

        public int max { get; set; }

        public Code unite { get; set; }
    }
}
