/*
 * Request-side filter. It has the same fields as Models.Filtre, but valeurs is an array.
 */
namespace Network.Facades.EX032.Models.Requests
{
    public class Filtre
    {
        public string nomFiltre { get; set; }
        public string[] valeurs { get; set; }
    }
}
