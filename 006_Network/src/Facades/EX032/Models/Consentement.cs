/*
 * Nine yes/no consent flags. Each is a plain bool, so a key missing from the JSON reads as false.
 */
namespace Network.Facades.EX032.Models
{
    public class Consentement
    {
        public bool adresse { get; set; }
        public bool anonyme { get; set; }
        public bool cgu { get; set; }
        public bool etatCivil { get; set; }
        public bool mail { get; set; }
        public bool photo { get; set; }
        public bool portable { get; set; }
        public bool promotion { get; set; }
        public bool telephone { get; set; }
    }
}
