using Network.Facades.EX018;
using System;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models.Response
{
    /// <summary>
    /// One timeline entry: title, period text, dates, skills, level, domain and attachments.
    /// </summary>
    public class Timeline
    {
        public int id { get; set; }

        public string type { get; set; }

        public string intitule { get; set; }

        public string complementIntitule { get; set; }

        /// <summary>
        /// Free text kept apart from dateDebut and dateFin. Nothing here keeps them in step.
        /// </summary>
        public string periode { get; set; }

        public string description { get; set; }

        public List<Competence> competences { get; set; }

        public bool enPoste { get; set; }

        public DateTime dateDebut { get; set; }

        /// <summary>
        /// Not nullable, so an unset end reads DateTime.MinValue. enPoste is a separate flag.
        /// </summary>
        public DateTime dateFin { get; set; }

        public bool visible { get; set; }

        public bool diplomeObtenu { get; set; }

        public CodeLibelle niveau { get; set; }

        public CodeLibelle domaine { get; set; }

        public List<Piecesjointe> piecesJointes { get; set; }
    }
}
