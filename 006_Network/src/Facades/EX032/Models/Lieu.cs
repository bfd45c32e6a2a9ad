/*
 * Place of a mobility entry, a code plus a bare type Code. It is distinct from the EX018 Lieu.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class Lieu
    {
        public string code { get; set; }

        public Code type { get; set; }
    }
}
