/*
 * Mobility area given as a radius rayon in the unit of unite, around the place in lieu.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class Mobilite
    {
        public int id { get; set; }

        public int rayon { get; set; }

        public Lieu lieu { get; set; }

        public Code unite { get; set; }
    }
}
