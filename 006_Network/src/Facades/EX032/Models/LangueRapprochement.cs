/*
 * One language criterion: a codeLangue paired with a niveauLangue.
 */
namespace Network.Facades.EX032.Models
{
    public class LangueRapprochement
    {
        public string codeLangue { get; set; }
        public string niveauLangue { get; set; }
    }
}
