/*
 * Identifies the calling application. date is a plain string, so its format is up to the caller.
 */
namespace Network.Facades.EX032.Models
{
    public class Identificationclient
    {

        public string nomApplication { get; set; }
        public string date { get; set; }
    }
}
