/*
 * Search criteria sent inside SearchQueryParameters: place at several scales, contract and hours,
 * and lists of training, languages, licences, tags, mobility and experience levels.
 */
using System.Collections.Generic;
using Network.Facades.EX032.Models;

namespace Network.Facades.EX032.Models
{
    public class Criteres
    {

        public string origineUtilisateur { get; set; }
        public string commune { get; set; }
        public string departement { get; set; }
        public string region { get; set; }
        public string paysContinent { get; set; }
        public string typeContrat { get; set; }
        public string dureeHebdomadaire { get; set; }
        /// <summary>
        /// Nullable, so a missing duration stays distinct from zero.
        /// </summary>
        public double? dureeContrat { get; set; }
        public string tagMetier { get; set; }
        public List<FormationRapprochement> formations { get; set; }
        public List<LangueRapprochement> langues { get; set; }
        public List<string> permis { get; set; }
        public List<string> tagsMotsCles { get; set; }
        public List<string> tagsCompetences { get; set; }
        public string disponibilite { get; set; }
        public int profilMisAJourDepuis { get; set; }
        public List<string> niveauMobilite { get; set; }
        public List<string> niveauExperience { get; set; }
        /// <summary>
        /// Every list starts empty rather than null, so callers can Add right away and untouched
        /// lists serialise as empty arrays. Scalars are not set: strings stay null,
        /// profilMisAJourDepuis is 0 and dureeContrat is null.
        /// </summary>
        public Criteres()
        {
            formations = new List<FormationRapprochement>();
            langues = new List<LangueRapprochement>();
            permis = new List<string>();
            tagsMotsCles = new List<string>();
            tagsCompetences = new List<string>();
            niveauMobilite = new List<string>();
            niveauExperience = new List<string>();
        }
    }
}
