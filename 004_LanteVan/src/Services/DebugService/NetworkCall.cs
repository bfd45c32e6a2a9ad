namespace LanteVan.Services.DebugService
{
    /// <summary>
    /// Un appel réseau vu par le mode debug : une requête envoyée ou une réponse reçue
    /// </summary>
    public class NetworkCall
    {
        public string URL { get; set; }
        public string Content { get; set; }
        public string Type { get; set; }
        public string Headers { get; set; }
    }
}
