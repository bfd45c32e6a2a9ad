/*
 * A skill, language or licence entry with its id, code, label, visibility flag and a niveau level.
 */
using Network.Facades.EX018;
using Newtonsoft.Json.Converters;
using System.Text.Json.Serialization;

namespace Network.Facades.EX032.Models.Response
{
    public class Competence
    {
        public int id { get; set; }

        public string code { get; set; }

        public string libelle { get; set; }

        /// <summary>
        /// Both enum properties carry a JsonConverter attribute naming StringEnumConverter.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public CompetenceLanguePermisEnum typeElement { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public TypeCompetenceEnum typeCompetence { get; set; }

        /// <summary>
        /// Reads as false when absent.
        /// </summary>
        public bool visible { get; set; }

        public CodeLibelle niveau { get; set; }
    }
}
