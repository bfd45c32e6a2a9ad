/*
 * Civil status: civilite as a coded label with a long form, plus nom and prenom.
 */
using Network.Facades.EX032.Models.Response;

namespace Network.Facades.EX032.Models
{
    public class Etatcivil
    {
        public CodeLibelleLibelleLong civilite { get; set; }

        public string nom { get; set; }

        public string prenom { get; set; }
    }
}
