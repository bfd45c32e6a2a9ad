using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    /// <summary>
    /// A code with a remuneration held as a float.
    /// </summary>
    public class Salaire
    {
        public string code { get; set; }

        public float remuneration { get; set; }
    }
}
