/*
 * Experience length as one valeur in the unit given by unite.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class Dureeexperience
    {
        public int valeur { get; set; }

        public Code unite { get; set; }
    }
}
