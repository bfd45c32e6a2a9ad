/*
 * Groups civil status and contact details for a Profil.
 */
namespace Network.Facades.EX032.Models
{
    public class Identiteindividu
    {
        public Etatcivil etatCivil { get; set; }
        public Contact contact { get; set; }
    }
}
