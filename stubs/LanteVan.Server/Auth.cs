// Stands in for the sign-in (OAuth2) server: authorize answers at once with a redirect carrying a one-time code
// for the one seeded recruiter; access_token with the authorization_code, refresh_token and client_credentials
// grants; userinfo. Tokens are random and expire for real.
using System.Security.Cryptography;

namespace LanteVan.Server
{
    public sealed class Auth
    {
        sealed record Grant(bool User, DateTime Expires);

        readonly Dictionary<string, Grant> _accessTokens = new();
        readonly Dictionary<string, (string RedirectUri, DateTime Expires)> _codes = new();
        readonly Dictionary<string, DateTime> _refreshTokens = new();

        /// <summary>Access token lifetime, from LANTEVAN_TOKEN_LIFETIME (seconds) or 300 s; settable by admin/token-lifetime.</summary>
        public int LifetimeSeconds { get; set; } = int.TryParse(Environment.GetEnvironmentVariable("LANTEVAN_TOKEN_LIFETIME"), out var s) ? s : 300;

        static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();

        /// <summary>True when the request carries a valid Bearer token (a user's one when <paramref name="userOnly"/>).</summary>
        public bool HasToken(HttpContext ctx, bool userOnly)
        {
            string header = ctx.Request.Headers.Authorization;
            if (header == null || !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return false;
            return _accessTokens.TryGetValue(header.Substring(7).Trim(), out var grant)
                   && grant.Expires > DateTime.UtcNow && (grant.User || !userOnly);
        }

        static bool ClientOk(string clientId, string clientSecret)
            => clientId == ConfigurationFile.GetParameter("SOCLE.OAuth2.ClientId", "lantevan")
               && clientSecret == ConfigurationFile.GetParameter("SOCLE.OAuth2.ClientSecret", "lantevan-secret");

        public void Map(WebApplication app, Store store)
        {
            app.MapGet("oauth2/authorize", (string response_type, string client_id, string redirect_uri, string state) =>
            {
                if (response_type != "code" || string.IsNullOrEmpty(redirect_uri)
                    || client_id != ConfigurationFile.GetParameter("SOCLE.OAuth2.ClientId", "lantevan"))
                    return Results.BadRequest(new { error = "invalid_request" });
                var code = NewToken();
                _codes[code] = (redirect_uri, DateTime.UtcNow.AddMinutes(2));
                var location = redirect_uri + (redirect_uri.Contains('?') ? "&" : "?") + "code=" + code
                               + (state == null ? "" : "&state=" + Uri.EscapeDataString(state));
                return Results.Redirect(location);
            });

            app.MapPost("oauth2/access_token", async (HttpContext ctx) =>
            {
                var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
                string Field(string name) => form?[name].FirstOrDefault();
                // Client credentials are read only from form fields in this stub. OAuth2 servers
                // must also accept them in an HTTP Basic Authorization header, so a client that
                // sends them that way gets invalid_client here.
                if (!ClientOk(Field("client_id"), Field("client_secret")))
                    return Results.BadRequest(new { error = "invalid_client" });
                bool user;
                switch (Field("grant_type"))
                {
                    case "authorization_code":
                        var code = Field("code") ?? "";
                        // A token request without redirect_uri is accepted here. OAuth2 requires
                        // that field whenever the authorization request carried one, and every
                        // code issued above carries one.
                        if (!_codes.Remove(code, out var issued) || issued.Expires < DateTime.UtcNow
                            || (Field("redirect_uri") != null && Field("redirect_uri") != issued.RedirectUri))
                            return Results.BadRequest(new { error = "invalid_grant" });
                        user = true;
                        break;
                    case "refresh_token":
                        if (!_refreshTokens.Remove(Field("refresh_token") ?? "", out var expires) || expires < DateTime.UtcNow)
                            return Results.BadRequest(new { error = "invalid_grant" });
                        user = true;
                        break;
                    case "client_credentials":
                        user = false;
                        break;
                    default:
                        return Results.BadRequest(new { error = "unsupported_grant_type" });
                }
                foreach (var old in _accessTokens.Where(t => t.Value.Expires < DateTime.UtcNow).Select(t => t.Key).ToList()) _accessTokens.Remove(old);
                var access = NewToken();
                _accessTokens[access] = new Grant(user, DateTime.UtcNow.AddSeconds(LifetimeSeconds));
                string refresh = null;
                if (user)
                {
                    refresh = NewToken();
                    _refreshTokens[refresh] = DateTime.UtcNow.AddDays(1);
                }
                return Results.Json(new { access_token = access, token_type = "Bearer", expires_in = LifetimeSeconds, refresh_token = refresh }, ServerApp.Json);
            });

            app.MapGet("oauth2/userinfo", (HttpContext ctx) =>
            {
                // This 401 has no WWW-Authenticate header, unlike a bearer-token resource server
                // under OAuth2, which must send one.
                if (!HasToken(ctx, true)) return Results.Unauthorized();
                var r = store.Data.Recruteur;
                return Results.Json(new { sub = r.Sub, given_name = r.Prenom, family_name = r.Nom, email = r.Email, phone_number = r.Telephone }, ServerApp.Json);
            });
        }
    }
}
