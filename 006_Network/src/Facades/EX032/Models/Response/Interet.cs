/*
 * An interest entry with its title, complement and visibility flag.
 */
namespace Network.Facades.EX032.Models.Response
{
    public class Interet
    {
        public int id { get; set; }

        public string intitule { get; set; }

        public string complement { get; set; }

        public bool visible { get; set; }
    }
}
