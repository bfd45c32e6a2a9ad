using Network.Facades.EX032.Models;

namespace Network.Facades.EX032
{
    /// <summary>
    /// Smaller request body carrying only client identification, paging settings and
    /// origineUtilisateur, which Criteres also holds.
    /// </summary>
    public class ParametrePostResultatsAbonnementObligatoire
    {

        public Identificationclient identificationClient { get; set; }
        public ParametresTechniques parametresTechniques { get; set; }
        public string origineUtilisateur { get; set; }

    }

}
