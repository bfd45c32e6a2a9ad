/*
 * Holds one company record as plain settable properties. EspaceRecruteur reads it through its
 * entreprise property, and ModaliteContact uses only raisonSociale from it. The three date fields
 * are non-nullable DateTime, so an absent value stays DateTime.MinValue.
 */
using Network.Facades.JsonConverters;
using Newtonsoft.Json;
using System;

namespace Network.Facades.EX007.Models
{
    public class Entreprise
    {
        /// <summary>
        /// Newtonsoft.Json reads this flag, and codeCertificationAPEN below, through
        /// FrenchStringBooleanToBooleanConverter instead of its default bool conversion.
        /// </summary>
        [JsonConverter(typeof(FrenchStringBooleanToBooleanConverter))]
        public bool certificationCodeCategorieJuridique { get; set; }
        public string codeAPE { get; set; }
        public string codeAgentCreation { get; set; }
        public string codeAgentModification { get; set; }
        public string codeAssedicCreation { get; set; }
        public string codeCategorieJuridique { get; set; }
        [JsonConverter(typeof(FrenchStringBooleanToBooleanConverter))]
        public bool codeCertificationAPEN { get; set; }
        public string codeCivilite { get; set; }
        public string codeTitre { get; set; }
        public int cxala { get; set; }
        public DateTime dateCreation { get; set; }
        public DateTime dateCreationEntreprise { get; set; }
        public DateTime dateModification { get; set; }
        public string libellePhonetiseGlobal { get; set; }
        public string raisonSociale { get; set; }
        public string siren { get; set; }
        public string typeSecteur { get; set; }
    }
}
