/*
 * Attachment of a timeline entry: document ids, privacy flag, title, file name, type and url.
 */
using Network.Facades.EX018;

namespace Network.Facades.EX032.Models.Response
{
    public class Piecesjointe
    {
        public int idDocument { get; set; }
        public string idGed { get; set; }

        public bool prive { get; set; }

        public string titre { get; set; }

        public string nomFichier { get; set; }

        public CodeLibelle type { get; set; }

        /// <summary>
        /// A plain string here, whereas Portfolio reads the same field as TypeDocEnum.
        /// </summary>
        public string format { get; set; }

        public bool iconeParDefaut { get; set; }

        public string url { get; set; }
    }
}
