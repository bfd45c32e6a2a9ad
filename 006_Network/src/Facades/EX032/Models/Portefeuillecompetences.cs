/*
 * Skills portfolio of a profile, made of timeline entries, skills, interests and documents as
 * lists, plus counts, profile text and a modification date.
 */
using Network.Facades.EX032.Models.Response;
using System;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models
{
    public class Portefeuillecompetences
    {
        public List<Timeline> timeline { get; set; }

        public List<Competence> competences { get; set; }

        public List<Interet> interets { get; set; }

        public List<Portfolio> portfolio { get; set; }

        /// <summary>
        /// Both counts are read as sent. Nothing here ties them to the length of timeline.
        /// </summary>
        public int nombreFormations { get; set; }

        public int nombreExperiences { get; set; }

        public string complementProfil { get; set; }

        public string niveauQualification { get; set; }

        public DateTime dateModificationProfil { get; set; }
    }
}
