using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    /// <summary>
    /// Weekly hours range from min to max under a code.
    /// </summary>
    public class Tempstravail
    {
        public string code { get; set; }

        public int min { get; set; }

        public int max { get; set; }
    }
}
