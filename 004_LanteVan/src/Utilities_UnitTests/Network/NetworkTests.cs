/*
 * Tests the network layer alone on a phone started by a Prism app that does the utilities and
 * network registrations and then initializes the network. NetworkPhone is the class fixture that
 * xUnit shares across NetworkTests. It starts the server and the app and records every request
 * sent, with its body, into Sent. Tests make calls through the network service locator and check
 * the last matching recorded request or the token store. Token and configuration state carry from
 * one test to the next, so tests that change the server's configuration restore it in finally
 * blocks.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using LanteVan.Host;
using Network.Authentication.OAuth2;
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX032;
using Network.Initialize;
using Network.Services;
using Network.Services.ConnectionService;
using Configuration.Network.Constants.Facades;
using Prism.Ioc;
using Prism.Unity;
using Utilities.Initialize;
using Utilities.Services;
using Utilities_UnitTests.App;
using Xamarin.Forms;
using Xunit;

namespace Utilities_UnitTests.Network
{
    /// <summary>
    /// The network layer started as the App starts it (002 and 006 registrations, then Initialize), on the host's
    /// phone against the shared local server, with every request it sends seen through its network service.
    /// </summary>
    public class NetworkPhone : IDisposable
    {
        public Phone Phone { get; } = new Phone();
        public LanteVan.Server.RunningServer Server { get; }
        /// <summary>
        /// The send hook fills this queue, and its handler is async, so entries are added from
        /// inside the network code's own sends.
        /// </summary>
        public ConcurrentQueue<(HttpRequestMessage Request, string Body)> Sent { get; } = new ConcurrentQueue<(HttpRequestMessage, string)>();

        public NetworkPhone()
        {
            // A constructor cannot await, so it blocks on .Result until the server has started.
            Server = Harness.Start().Result;
            Phone.Start(() => new NetworkApp());
            NetworkServiceLocator.NetworkService.OnSendHttpRequest += async request =>
            {
                // The request is read and returned unchanged, so sending carries on as before. A
                // request with no content is recorded with a null body.
                Sent.Enqueue((request, request.Content == null ? null : await request.Content.ReadAsStringAsync()));
                return request;
            };
        }

        // The next App starts as in a new process.
        public void Dispose()
        {
            // The phone is disposed before the harness restarts.
            Phone.Dispose();
            Harness.Restart();
        }

        class NetworkApp : PrismApplication
        {
            public NetworkApp() : base(null) { }

            protected override void RegisterTypes(IContainerRegistry containerRegistry)
            {
                // The utilities locator is pointed at this app's container before the
                // registrations run.
                UtilitiesServicesLocator.Container = Container;
                InitializeUtilities.RegisterTypes(containerRegistry);
                InitializeNetwork.RegisterTypes(containerRegistry);
            }

            protected override void OnInitialized()
            {
                // Initialize runs after RegisterTypes has filled the container. The blank page is
                // enough because no screen of the App is under test.
                InitializeNetwork.Initialize(Container);
                MainPage = new ContentPage();
            }
        }
    }

    public class NetworkTests : IClassFixture<NetworkPhone>
    {
        readonly NetworkPhone _phone;

        public NetworkTests(NetworkPhone phone) => _phone = phone;

        /// <summary>
        /// Both properties resolve through the locator on every access, so they always reach the
        /// current service and store.
        /// </summary>
        static IConnectionService Connection => NetworkServiceLocator.ConnectionService;
        static OAuth2TokenStore Store => Connection.OAuth2TokenStore;

        /// <summary>
        /// Parses the form-encoded body of the last request to the token endpoint and returns one
        /// field; a body of "grant_type=client_credentials&amp;…" gives "client_credentials" for
        /// grant_type. Last throws if no such request was sent.
        /// </summary>
        string LastTokenRequest(string field) =>
            HttpUtility.ParseQueryString(_phone.Sent.Last(s => s.Request.RequestUri.AbsolutePath == "/oauth2/access_token").Body)[field];

        /// <summary>Signs in through the "AuthWebView" dialog, whose web view the phone loads; a dialog that never closes fails.</summary>
        async Task<bool> SignIn()
        {
            // Authentication runs on the main thread. Reading the screen makes the phone load the
            // dialog's web view.
            var signIn = Device.InvokeOnMainThreadAsync(() => Connection.AuthenticateUser());
            _phone.Phone.Screen();
            // WaitAsync throws a TimeoutException after 10 seconds.
            return await signIn.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task ApplicationTokenIsFetchedByClientCredentials()
        {
            Assert.True(await Store.GetFreshAccessToken(OAuthConnectionType.ApplicationCredentials));

            Assert.Equal("client_credentials", LastTokenRequest("grant_type"));
            Assert.NotEmpty(Store.AccessToken.TokenValue);
        }

        [Fact]
        public async Task UserSignsInThroughTheDialogAndItsCodeIsExchangedForTokens()
        {
            Assert.True(await SignIn());

            Assert.Equal("authorization_code", LastTokenRequest("grant_type"));
            // The code exchanged is the very authorization code the store kept from the dialog.
            Assert.Equal(Store.AuthorizationCode.TokenValue, LastTokenRequest("code"));
            Assert.Equal("lantevan://oauth2redirect", LastTokenRequest("redirect_uri"));
            Assert.Equal(OAuthConnectionType.UserCredentials, Store.OAuthConnectionType);
            Assert.NotNull((await Store.GetUserInfo())?.email); // userinfo takes a user's token only
        }

        [Fact]
        public async Task UserTokenIsKeptWhileValidThenRefreshedOnceExpired()
        {
            Assert.True(await SignIn());
            var signedIn = Store.AccessToken.TokenValue;
            var sent = _phone.Sent.Count;

            // With the token still valid, nothing is sent: the token stays the same and the count
            // of sent requests is unchanged.
            Assert.True(await Connection.TryToGetValidAuthToken());
            Assert.Equal(signedIn, Store.AccessToken.TokenValue);
            Assert.Equal(sent, _phone.Sent.Count);

            // Moving the expiry an hour back makes the next check use the refresh grant, which
            // brings a new token that expires in the future.
            Store.AccessToken.ExpirationDateTime = DateTime.Now.AddHours(-1);
            Assert.True(await Connection.TryToGetValidAuthToken());
            Assert.Equal("refresh_token", LastTokenRequest("grant_type"));
            Assert.NotEqual(signedIn, Store.AccessToken.TokenValue);
            Assert.True(Store.AccessToken.ExpirationDateTime > DateTime.Now);
        }

        [Fact]
        public async Task RefusedRefreshFallsBackToTheApplicationToken()
        {
            Assert.True(await SignIn());
            Store.AccessToken.ExpirationDateTime = DateTime.Now.AddHours(-1);
            // The server refuses this refresh token, so the refresh fails.
            Store.RefreshToken.TokenValue = "refusé";

            // The check runs on the main thread because it raises a "Session expirée" alert that
            // must be answered with "Plus tard" before it returns.
            var refresh = Device.InvokeOnMainThreadAsync(() => Connection.TryToGetValidAuthToken());
            Harness.Wait(_phone.Phone, "-- alert: Session expirée");
            _phone.Phone.Do("answer Plus tard");

            Assert.False(await refresh.WaitAsync(TimeSpan.FromSeconds(10)));
            // After the refusal the store falls back to the application's client-credentials
            // token, and it still holds a token.
            Assert.Equal(OAuthConnectionType.ApplicationCredentials, Store.OAuthConnectionType);
            Assert.Equal("client_credentials", LastTokenRequest("grant_type"));
            Assert.NotNull(Store.AccessToken?.TokenValue);
        }

        [Fact]
        public async Task ConfigurationUpdateMovesEveryFacadeToTheRootOfItsMigrationFlag()
        {
            var store = _phone.Server.Store;
            // The override points the migration's root at this same server on localhost, on its
            // port.
            var port = new Uri(_phone.Server.BaseAddress).Port;
            // The facades follow this run's configuration service, as in an App that starts once.
            URLFacades.staticFacadesEventManager = new StaticFacadesEventManager();
            store.Features["SOCLE.MigrationAM7"] = true;
            store.ParameterOverrides["SOCLE.Facades.RootUrl.AM7"] = $"http://localhost:{port}/";
            // The finally block restores the flag and overrides and refreshes, so later tests in
            // the shared fixture see the default configuration.
            try
            {
                await UtilitiesServicesLocator.ConfigurationService.Refresh();
                Assert.NotNull(await EX032_RestitutionPFCEM.GetReferenceSDR(CancellationToken.None));
                // The facade call's host shows it went to the migration root after the refresh.
                Assert.Equal("localhost", _phone.Sent.Last(s => s.Request.RequestUri.AbsolutePath.EndsWith("/referencesdr")).Request.RequestUri.Host);
            }
            finally
            {
                store.Features.Remove("SOCLE.MigrationAM7");
                store.ParameterOverrides.Clear();
                await UtilitiesServicesLocator.ConfigurationService.Refresh();
            }
        }

        [Fact]
        public async Task PinningKeysAfterAnUnreadableAddressAreStillChecked()
        {
            var store = _phone.Server.Store;
            // The first entry's URL has no scheme. The second entry's key must still be loaded
            // despite it.
            store.ParameterOverrides["SOCLE.SSLPinning"] = "{\"SSLPinning\":[{\"Url\":\"facades.lantevan.local\",\"PublicKey\":\"A1\"},{\"Url\":\"https://auth.lantevan.local\",\"PublicKey\":\"B2\"}]}";
            try
            {
                await UtilitiesServicesLocator.ConfigurationService.Refresh();
                // The pinning service is reinitialized after the refresh so that it reads the new
                // parameter.
                NetworkServiceLocator.SSLPinningService.Initialize();
                Assert.True(NetworkServiceLocator.SSLPinningService.IsCertificateValid("https://auth.lantevan.local", "B2"));
                // A key other than the pinned one is rejected for the same address.
                Assert.False(NetworkServiceLocator.SSLPinningService.IsCertificateValid("https://auth.lantevan.local", "C3"));
            }
            finally
            {
                store.ParameterOverrides.Clear();
                await UtilitiesServicesLocator.ConfigurationService.Refresh();
            }
        }

        [Fact]
        public async Task FacadeCallCarriesTheBearerAndItsOwnHeadersThroughPolly()
        {
            // Disconnecting first means the facade call starts without a valid token.
            Connection.Disconnect();

            Assert.NotNull(await EX032_RestitutionPFCEM.GetReferenceSDR(CancellationToken.None)); // the server answers 401 without a valid token

            // The last referencesdr request is the one checked, so it carries the token that the
            // store holds after the call.
            var call = _phone.Sent.Last(s => s.Request.RequestUri.AbsolutePath.EndsWith("/referencesdr")).Request;
            Assert.Equal("Bearer " + Store.AccessToken.TokenValue, call.Headers.Authorization.ToString());
            Assert.Equal("application/json", call.Headers.Accept.ToString());
            Assert.Equal("REC", call.Headers.GetValues("pfc-code-acteur").Single());
        }
    }
}
