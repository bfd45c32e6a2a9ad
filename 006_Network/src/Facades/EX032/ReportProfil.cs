/*
 * A report on a profile, made of idRci as a string and a motif.
 */
namespace Network.Facades.EX032
{
    public class ReportProfil
    {
        public string idRci { get; set; }
        public string motif { get; set; }
    }
}
