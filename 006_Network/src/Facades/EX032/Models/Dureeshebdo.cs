/*
 * Weekly hours entry of a searched job, pointing to a Tempstravail range.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class Dureeshebdo
    {
        public int id { get; set; }
        public Tempstravail tempsTravail { get; set; }
    }
}
