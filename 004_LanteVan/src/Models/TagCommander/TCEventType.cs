/*
 * Event type pairs: PAGE sends 'eventType=screen' and CLICK sends 'eventType=click'.
 */
namespace LanteVan.Models.TagCommander
{
    public static class TCEventType
    {
        public const string PAGE = "eventType=screen";
        public const string CLICK = "eventType=click";
    }
}
