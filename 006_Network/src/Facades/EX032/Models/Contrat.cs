using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    /// <summary>
    /// Contract entry of a searched job. Its type is a bare Code with no label.
    /// </summary>
    public class Contrat
    {
        public int id { get; set; }

        public Code type { get; set; }
    }
}
