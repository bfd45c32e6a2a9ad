using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanteVan.Host;
using LanteVan.Server;
using Utilities.Services;

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// What the App tests share: one local server for the whole run (the facades keep the first address they
    /// are given), reset to its seed for each test, a new user's storage, and the phone's screen read as a
    /// user reads it.
    /// </summary>
    static class Harness
    {
        static readonly Lazy<Task<RunningServer>> Server = new Lazy<Task<RunningServer>>(() => ServerApp.StartAsync());

        // Each App starts as in a new process: the locator forgets the services of the one before (else the new
        // configuration load blocks its main thread), and Flurl has not yet got the network layer's handlers.
        public static void Restart()
        {
            foreach (var field in typeof(UtilitiesServicesLocator).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
                field.SetValue(null, null);
            Flurl.Http.FlurlHttp.GlobalSettings.ResetDefaults();
            // and the connection's lock is free, though an App before may still await an alert under it.
            var gate = (System.Threading.SemaphoreSlim)typeof(global::Network.Services.ConnectionService.ConnectionService)
                .GetField("_semaphoreSlim", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            if (gate.CurrentCount == 0)
                gate.Release();
        }

        // The same, with a new user's storage and the server back to its seed.
        public static async Task<RunningServer> Start()
        {
            Restart();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("lantevan").FullName);
            Xamarin.Essentials.SecureStorage.RemoveAll();
            var server = await Server.Value;
            server.Reset();
            Environment.SetEnvironmentVariable("LANTEVAN_SERVER", server.BaseAddress);
            return server;
        }

        // The App started on the phone, its consent accepted.
        public static Phone Phone()
        {
            var phone = new Phone();
            phone.Start(() => new LanteVan.App());
            var screen = Wait(phone, "RECRUTEZ");
            var wording = UtilitiesServicesLocator.ConfigurationService;
            if (screen.Contains(wording.GetWording("PopUpConsentUser")))
                phone.Do("tap " + Number(screen, "button: " + wording.GetWording("Global.Accept")));
            return phone;
        }

        // The same, signed in from the Sélection tab's login button.
        public static Phone SignedIn()
        {
            var phone = Phone();
            var screen = phone.Screen();
            var alert = Regex.Match(screen, @"^-- alert: .*\n(?:  .*\n)*?  \[([^\]]+)\]", RegexOptions.Multiline);
            if (alert.Success)
                screen = phone.Do("answer " + alert.Groups[1].Value);
            phone.Do("tap " + Before(screen, "Sélection"));
            phone.Do("tap " + Number(Wait(phone, "button: Se connecter"), "button: Se connecter"));
            Wait(phone, "Mes dossiers");
            return phone;
        }

        // The screen once it shows the text, or once it is gone (the app answers after the server does).
        public static string Wait(Phone phone, string text, bool shown = true)
        {
            var screen = phone.Screen();
            for (var i = 0; i < 100 && screen.Contains(text) != shown; i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = phone.Screen();
            }
            return screen.Contains(text) == shown ? screen : throw new Exception("'" + text + "' never " + (shown ? "shown" : "gone") + " on:\n" + screen);
        }

        public static string Number(string screen, string line) =>
            Regex.Match(screen, @"^\s*\[(\d+)\] " + Regex.Escape(line), RegexOptions.Multiline).Groups[1].Value;

        // The numbered line just before, or just after, a text of the screen.
        public static string Before(string screen, string text) =>
            Regex.Matches(screen.Substring(0, screen.IndexOf(text, StringComparison.Ordinal)), @"^\s*\[(\d+)\]", RegexOptions.Multiline).Last().Groups[1].Value;

        public static string After(string screen, string text) =>
            Regex.Match(screen.Substring(screen.IndexOf(text, StringComparison.Ordinal)), @"^\s*\[(\d+)\]", RegexOptions.Multiline).Groups[1].Value;
    }
}
