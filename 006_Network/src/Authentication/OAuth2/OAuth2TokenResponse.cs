namespace Network.Authentication.OAuth2
{
    /// <summary>
    /// Réponse du point d'accès token
    /// </summary>
    public class OAuth2TokenResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
    }
}
