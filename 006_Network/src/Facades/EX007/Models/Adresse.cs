/*
 * Holds one address record as plain settable properties with no logic of its own.
 * EspaceRecruteur.ModaliteContact reads numeroRue, avenueRue, codePostal and libelleCommune from
 * it to build its two address lines.
 */
using System;

namespace Network.Facades.EX007.Models
{
    public class Adresse
    {
        public string avenueRue { get; set; }
        public string bureauDistributeur { get; set; }
        public string codeAgentCreation { get; set; }
        public string codeAgentModification { get; set; }
        public string codeAssedicCreation { get; set; }
        public string codeAssedicModification { get; set; }
        public string codeCommune { get; set; }
        public string codeDepartementDOMTOM { get; set; }
        public string codeNPAI { get; set; }
        public string codePays { get; set; }
        public string codePostal { get; set; }
        public string codeVoie { get; set; }
        public int cxala { get; set; }
        /// <summary>
        /// Both dates are non-nullable DateTime, so a record that never had them set reads
        /// DateTime.MinValue rather than null, and callers cannot tell "absent" from that value.
        /// </summary>
        public DateTime dateCreation { get; set; }
        public DateTime dateModification { get; set; }
        public int identifiantAdresse { get; set; }
        public int identifiantAdresseComplement { get; set; }
        public string libelleCommune { get; set; }
        public string numeroRue { get; set; }
        public string typeAdresse { get; set; }
        public string typeVoie { get; set; }
    }
}
