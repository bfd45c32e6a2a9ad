/*
 * Holds only the id of the card linked to a searched job.
 */
namespace Network.Facades.EX032.Models
{
    public class IDCartevisite
    {
        public int id { get; set; }
    }
}
