/*
 * One training criterion: a formacode paired with a niveauFormation.
 */
namespace Network.Facades.EX032.Models
{
    public class FormationRapprochement
    {
        public string formacode { get; set; }
        public string niveauFormation { get; set; }
    }
}
