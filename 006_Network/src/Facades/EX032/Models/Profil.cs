/*
 * A profile as returned in search results. Each is...Introuvable flag sits beside the part it
 * names, so it can be checked before that part is used.
 */
using Network.Facades.EX018;
using Network.Facades.EX032.Models.Response;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models
{
    public class Profil
    {
        public bool isCibleProfessionnelleIntrouvable { get; set; }

        public bool isCarteVisiteIntrouvable { get; set; }

        public bool isIdentiteIndividuIntrouvable { get; set; }

        public bool isConsentementIntrouvable { get; set; }

        public bool isPortefeuilleCompetencesIntrouvable { get; set; }

        /// <summary>
        /// A long here but a string in ReportProfil.
        /// </summary>
        public long idRci { get; set; }

        public Identiteindividu identiteIndividu { get; set; }

        public Consentement consentement { get; set; }

        public Portefeuillecompetences portefeuilleCompetences { get; set; }

        public Cibleprofessionnelle cibleProfessionnelle { get; set; }

        public CodeLibelle etat { get; set; }

        public List<Cartesvisite> cartesVisite { get; set; }
    }
}
