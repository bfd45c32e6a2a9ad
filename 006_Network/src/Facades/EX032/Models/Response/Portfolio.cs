using Network.Facades.EX018;
using Newtonsoft.Json.Converters;
using System.Text.Json.Serialization;

namespace Network.Facades.EX032.Models.Response
{
    /// <summary>
    /// Document of the skills portfolio, with the same fields as Piecesjointe except format.
    /// </summary>
    public class Portfolio
    {
        public int idDocument { get; set; }
        public string idGed { get; set; }

        public bool prive { get; set; }

        public string titre { get; set; }

        public string nomFichier { get; set; }

        public CodeLibelle type { get; set; }

        /// <summary>
        /// Holds a TypeDocEnum, with a JsonConverter attribute naming StringEnumConverter. idGed
        /// stays a string beside the int idDocument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TypeDocEnum format { get; set; }

        public bool iconeParDefaut { get; set; }

        public string url { get; set; }
    }
}
