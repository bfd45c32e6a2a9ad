/*
 * Declares three response enumerations, for skill type, skill/language/licence category and
 * document type, each numbered implicitly from zero.
 */
using Newtonsoft.Json;
using Serilog.Events;
using Utilities;

namespace Network.Facades.EX032.Models.Response
{
    public enum TypeCompetenceEnum
    {
        /// <summary>
        /// INCONNU gets value zero, so it is the default for an unset field.
        /// </summary>
        INCONNU,
        STRUCTUREE,
        QUALITEPRO,
        LIBRE
    }

    public enum CompetenceLanguePermisEnum
    {
        INCONNU,
        COMPETENCE,
        LANGUE,
        PERMIS
    }

    public enum TypeDocEnum
    {
        DOCUMENT,
        URL,
        IMAGE,
        VIDEO
    }
}
