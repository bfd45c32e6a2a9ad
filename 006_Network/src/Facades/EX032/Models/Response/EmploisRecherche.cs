/*
 * One searched job in a professional target. It holds flags about the search, validation and
 * update dates, and nested hours, contracts, experience, mobility, salary, codes and contract
 * duration.
 */
using Network.Facades.EX018;
using System;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models.Response
{
    public class EmploisRecherche
    {
        /// <summary>
        /// A long, unlike the int ids of Contrat and Dureeshebdo.
        /// </summary>
        public long id { get; set; }
        public bool offreRaisonnable { get; set; }
        public bool recherchePrincipale { get; set; }
        public bool oreInactive { get; set; }

        /// <summary>
        /// Not nullable, so an absent date reads DateTime.MinValue and any missing bool reads
        /// false.
        /// </summary>
        public DateTime dateValidationOre { get; set; }
        public string origineDonnee { get; set; }
        public bool etranger { get; set; }
        public bool mrs { get; set; }

        public DateTime dateMaj { get; set; }

        public List<Dureeshebdo> dureesHebdo { get; set; }

        public List<Contrat> contrats { get; set; }

        public IDCartevisite carteVisite { get; set; }

        public Dureeexperience dureeExperience { get; set; }

        public Mobilitehabitation mobiliteHabitation { get; set; }

        public Salaire salaire { get; set; }

        public CodeLibelle rome { get; set; }

        public CodeLibelle appellation { get; set; }

        public Code typologieEmploi { get; set; }

        public Code typeDeRecherche { get; set; }

        public Code qualification { get; set; }

        public bool typeCrefCreation { get; set; }

        public bool typeCrefReprise { get; set; }

        public bool typeCrefFranchise { get; set; }

        /// <summary>
        /// A list of areas, while mobiliteHabitation is a single value.
        /// </summary>
        public List<Mobilite> mobilites { get; set; }

        public Dureecontrat dureeContrat { get; set; }

        public string entreprise { get; set; }


    }
}
