/*
 * Carries one espace attached to an establishment by idRce, with the mail-sending consent flag and
 * its update date. It has no behaviour, and its DateTime fields read DateTime.MinValue when unset.
 */
using System;

namespace Network.Facades.EX007.Models
{
    //Pour visualiser les espaces d'une entreprise donnée à partir de RCE
    public class EspacesEntreprise
    {
        public int idEspace { get; set; }
        public int idIp { get; set; }
        public int idRce { get; set; }
        public bool consentementEnvoiMail { get; set; }
        public DateTime dateMajConsentementEnvoiMail { get; set; }
        public DateTime dateCreation { get; set; }
        public string origineCreation { get; set; }
        public DateTime dateModification { get; set; }
        public DateTime dateDerniereConnexion { get; set; }
        public string origineModification { get; set; }
    }
}
