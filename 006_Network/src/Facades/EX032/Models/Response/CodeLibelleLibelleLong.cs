/*
 * Adds libelleLong to the EX018 CodeLibelle, outside the flagged EX018 chain.
 */
using Network.Facades.EX018;

namespace Network.Facades.EX032.Models.Response
{
    public class CodeLibelleLibelleLong : CodeLibelle
    {
        public string libelleLong { get; set; }
    }
}
