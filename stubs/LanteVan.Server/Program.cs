// LanteVan.Server: a small replacement of the servers the LanteVan app talks to, on 127.0.0.1.
// It stands in for the cloud configuration service, the sign-in (OAuth2) server, the facades
// (EX005, EX006, EX007, EX008, EX018, EX032) over in-memory data seeded from data/seed.json, and the
// analytics collectors (TagCommander, AlviRel), which it records.
// Start: dotnet run --project stubs/LanteVan.Server [--urls http://127.0.0.1:5080] (or ASPNETCORE_URLS); in tests,
// ServerApp.StartAsync("http://127.0.0.1:0"). For a run: LANTEVAN_FEATURES=Name[,Name=false] turns features on or off,
// LANTEVAN_TOKEN_LIFETIME sets the access token lifetime (s); POST admin/features/{name}?enabled=, admin/parameters/{name}?value=,
// admin/token-lifetime?seconds=, admin/reset; GET admin/hits, admin/reports.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc;

namespace LanteVan.Server
{
    public static class Program
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        public static async Task Main(string[] args)
        {
            var app = ServerApp.Build(args, null);
            await app.StartAsync();
            Console.WriteLine("LanteVan.Server écoute sur " + string.Join(", ", ServerApp.Addresses(app)));
            await app.WaitForShutdownAsync();
        }
    }

    /// <summary>A started server: its base address, a reset of its data to the seed, and its stop.</summary>
    public sealed class RunningServer : IAsyncDisposable, IDisposable
    {
        readonly WebApplication _app;
        internal RunningServer(WebApplication app) { _app = app; BaseAddress = ServerApp.Addresses(app).First(); }
        public string BaseAddress { get; }
        public void Reset()
        {
            Store.Gate.Wait();
            try { Store.Reset(); } finally { Store.Gate.Release(); }
        }
        public Store Store => _app.Services.GetRequiredService<Store>();
        public async ValueTask DisposeAsync() { await _app.StopAsync(); await _app.DisposeAsync(); }
        public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();
    }

    public static class ServerApp
    {
        /// <summary>Starts the server in-process on <paramref name="url"/> (the port may be 0).</summary>
        public static async Task<RunningServer> StartAsync(string url = "http://127.0.0.1:0")
        {
            var app = Build(Array.Empty<string>(), url);
            await app.StartAsync();
            return new RunningServer(app);
        }

        internal static IEnumerable<string> Addresses(WebApplication app)
            => app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses
                  .Select(a => a.Replace("[::]", "127.0.0.1").Replace("localhost", "127.0.0.1"));

        public static readonly JsonSerializerOptions Json = new()
        {
            PropertyNamingPolicy = null,
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        internal static WebApplication Build(string[] args, string url)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            // Without an explicit url and with no "urls" setting from the arguments or
            // ASPNETCORE_URLS, the server listens on Program.DefaultUrl rather than on ASP.NET
            // Core's own default address.
            if (url != null) builder.WebHost.UseUrls(url);
            else if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls(Program.DefaultUrl);
            // By default, ASP.NET Core's minimal APIs write JSON in camelCase. A null naming
            // policy keeps the C# property names as written, which matches the ServerApp.Json
            // options passed to the Results.Json calls.
            builder.Services.ConfigureHttpJsonOptions(o =>
            {
                o.SerializerOptions.PropertyNamingPolicy = null;
                o.SerializerOptions.PropertyNameCaseInsensitive = true;
                o.SerializerOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
                o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            });
            builder.Services.AddSingleton(new Store(Files.Find("stubs/LanteVan.Server/data/seed.json", "data/seed.json")));
            builder.Services.AddSingleton<Auth>();
            var app = builder.Build();

            // ASP.NET Core runs requests concurrently. The middleware below makes every request,
            // including the admin and collector routes, wait on Store.Gate. RunningServer.Reset
            // takes the same semaphore, so a reset from a test never overlaps a request.
            var store = app.Services.GetRequiredService<Store>();
            // One request at a time: the data is plain in-memory lists.
            app.Use(async (ctx, next) => { await store.Gate.WaitAsync(); try { await next(); } finally { store.Gate.Release(); } });

            var auth = app.Services.GetRequiredService<Auth>();

            MapConfiguration(app, store);
            MapAdmin(app, store, auth);
            auth.Map(app, store);
            var user = app.MapGroup("").AddEndpointFilter(async (c, next) => auth.HasToken(c.HttpContext, true) ? await next(c) : Results.Unauthorized());
            var application = app.MapGroup("").AddEndpointFilter(async (c, next) => auth.HasToken(c.HttpContext, false) ? await next(c) : Results.Unauthorized());
            Facades.Map(user, application, store);
            return app;
        }

        static void MapConfiguration(WebApplication app, Store store)
        {
            app.MapPost("api/Configuration/GetConfigurations", (HttpContext ctx, [FromBody] JsonNode request) =>
            {
                string self = ctx.Request.Scheme + "://" + ctx.Request.Host;
                var config = ConfigurationFile.Load();
                var addresses = new Dictionary<string, string>
                {
                    ["SOCLE.Facades.RootUrl"] = self + "/",
                    ["SOCLE.Facades.RootUrl.AM7"] = self + "/",
                    ["SOCLE.OAuth2.AuthorizationUrl"] = self + "/oauth2/authorize",
                    ["SOCLE.OAuth2.TokenUrl"] = self + "/oauth2/access_token",
                    ["SOCLE.OAuth2.UserInfoUrl"] = self + "/oauth2/userinfo",
                    ["TagCommanderBaseURL"] = self + "/tagcommander/hit",
                    ["TagCommanderSendConsentURL"] = self + "/tagcommander/consent",
                    ["SOCLE.AlviRel.CollectorURL"] = self + "/alvirel",
                    ["URL_Creation_Compte_Recruteur"] = self + "/compte/creation",
                };
                foreach (var p in addresses) ConfigurationFile.SetParameter(config, p.Key, p.Value);
                foreach (var p in store.ParameterOverrides) ConfigurationFile.SetParameter(config, p.Key, p.Value);
                foreach (var f in store.FeatureOverrides()) ConfigurationFile.SetFeature(config, f.Key, f.Value);
                config["UpdateType"] = int.TryParse(request?["UpdateType"]?.ToString(), out var updateType) ? updateType : 0;
                return Results.Json(config, Json);
            });
        }

        static void MapAdmin(WebApplication app, Store store, Auth auth)
        {
            // A way to turn a feature on or off for this run (e.g. SOCLE.MaintenanceMode.Android), or to set a parameter.
            app.MapPost("admin/features/{name}", (string name, bool enabled) => { store.Features[name] = enabled; return Results.Ok(store.FeatureOverrides()); });
            app.MapPost("admin/parameters/{name}", (string name, string value) => { store.ParameterOverrides[name] = value; return Results.Ok(store.ParameterOverrides); });
            app.MapPost("admin/token-lifetime", (int seconds) => { auth.LifetimeSeconds = seconds; return Results.Ok(new { seconds }); });
            app.MapPost("admin/reset", () => { store.Reset(); return Results.Ok(); });
            app.MapGet("admin/hits", () => Results.Json(store.Hits, Json));
            app.MapGet("admin/reports", () => Results.Json(store.Data.Signalements, Json));

            // Analytics collectors: each hit is recorded with its query string.
            app.MapGet("tagcommander/hit", (HttpContext ctx) => store.Record("tagcommander/hit", ctx.Request.QueryString.Value, null));
            app.MapGet("tagcommander/consent", (HttpContext ctx) => store.Record("tagcommander/consent", ctx.Request.QueryString.Value, null));
            app.MapPost("alvirel/{**rest}", async (HttpContext ctx, string rest) =>
            {
                using var reader = new StreamReader(ctx.Request.Body);
                return store.Record("alvirel/" + rest, ctx.Request.QueryString.Value, await reader.ReadToEndAsync());
            });
            app.MapGet("compte/creation", () => Results.Content("<html><body><h1>Création d'un compte recruteur</h1><p>Service local de démonstration.</p></body></html>", "text/html; charset=utf-8"));
        }
    }

    /// <summary>Finds a data file in the repository (walking up from the program) or beside the program.</summary>
    static class Files
    {
        public static string Find(string repoPath, string outputPath)
        {
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    var candidate = Path.Combine(dir.FullName, repoPath);
                    if (File.Exists(candidate)) return candidate;
                }
            return Path.Combine(AppContext.BaseDirectory, outputPath);
        }
    }

    /// <summary>The configuration data that ships with Utilities (002), in the shape of ConfigurationResult.</summary>
    static class ConfigurationFile
    {
        public static JsonObject Load()
        {
            var path = Files.Find("002_UtilitiesServices/src/Configuration/CloudConfigurationParameters.json", "data/CloudConfigurationParameters.json");
            var config = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path), new JsonNodeOptions { PropertyNameCaseInsensitive = true },
                new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).AsObject() : new JsonObject();
            foreach (var list in new[] { "Configurations", "Features", "Wordings" })
                if (config[list] is not JsonArray) config[list] = new JsonArray();
            return config;
        }

        public static string GetParameter(string name, string fallback)
        {
            var value = Load()["Configurations"].AsArray().FirstOrDefault(c => (string)c?["Name"] == name)?["Value"]?.GetValue<string>();
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        public static void SetParameter(JsonObject config, string name, string value)
        {
            var entry = config["Configurations"].AsArray().FirstOrDefault(c => (string)c?["Name"] == name);
            if (entry != null) entry["Value"] = value;
            else config["Configurations"].AsArray().Add(new JsonObject { ["Name"] = name, ["Value"] = value, ["Used"] = true, ["ValueType"] = 0 });
        }

        public static void SetFeature(JsonObject config, string name, bool enabled)
        {
            var entry = config["Features"].AsArray().FirstOrDefault(c => (string)c?["Name"] == name);
            if (entry != null) entry["IsEnabled"] = enabled;
            else config["Features"].AsArray().Add(new JsonObject { ["Name"] = name, ["IsEnabled"] = enabled, ["Version"] = 1 });
        }
    }
}
