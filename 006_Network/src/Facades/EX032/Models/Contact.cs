/*
 * One mail address and two phone numbers, all kept as strings.
 */
namespace Network.Facades.EX032.Models
{
    public class Contact
    {
        public string adresseMail { get; set; }
        public string telephone2 { get; set; }
        public string telephone1 { get; set; }
    }
}
