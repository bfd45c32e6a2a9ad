/*
 * Same fields as Cartesvisite, but idCarteVisite is an int and so only reaches int.MaxValue.
 */
using Network.Facades.EX018;
using Network.Facades.EX032.Models.Response;
using System;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models
{
    public class Cartevisite
    {
        public int idCarteVisite { get; set; }

        public string titre { get; set; }

        public string accroche { get; set; }

        public CodeLibelleLibelleLong disponibilite { get; set; }

        /// <summary>
        /// Not nullable, so left unset it stays DateTime.MinValue.
        /// </summary>
        public DateTime dateCreation { get; set; }

        public CodeLibelle etat { get; set; }

        public List<Competence> atouts { get; set; }
    }
}
