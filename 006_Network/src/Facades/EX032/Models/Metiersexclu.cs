/*
 * An excluded job in a professional target, with appellation and rome codes and its last-update
 * date.
 */
using Network.Facades.EX032.Models.Response;
using System;

namespace Network.Facades.EX032.Models
{
    public class Metiersexclu
    {
        public int id { get; set; }
        public DateTime dateMaj { get; set; }
        public Code appellation { get; set; }
        public Code rome { get; set; }
    }
}
