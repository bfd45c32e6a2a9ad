// Stands in for the Android host's Xamarin.Forms platform (Forms.Init): the platform services a device sets
// (main-thread dispatcher, timers, named sizes, hashes, device info, system styles), written for this host.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanteVan.Host
{
    class PlatformServices : IPlatformServices
    {
        readonly Phone _phone;

        public PlatformServices(Phone phone) => _phone = phone;

        public bool IsInvokeRequired => !_phone.Loop.IsLoopThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// This is always Light here, while Android reports Dark when the device's night mode is
        /// on.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _phone.Loop.Post(_ => action(), null);

        public Ticker CreateTicker() => new LoopTicker(_phone);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Hash(SHA1.Create(), input);

        public string GetMD5Hash(string input) => Hash(MD5.Create(), input);

        static string Hash(HashAlgorithm algorithm, string input)
        {
            using (algorithm)
                return Convert.ToHexString(algorithm.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        // Android's sizes in sp for the named sizes
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using var client = new HttpClient();
            var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? new MemoryStream(await response.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false)) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore();

        /// <summary>
        /// Opening a URI only adds a note under the next screen, where Android would start an
        /// activity to view the URI.
        /// </summary>
        public void OpenUriAction(Uri uri) => _phone.Note("open " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => _phone.StartTimer(interval, callback);

        public void QuitApplication() => _phone.Quit();

        /// <summary>
        /// Every view measures as 0 x 0 here, while Android measures the view's native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }

    // The animation ticker: signals on the main thread every 16 ms while animations run.
    class LoopTicker : Ticker
    {
        readonly Phone _phone;
        Timer _timer;

        public LoopTicker(Phone phone) => _phone = phone;

        public bool Running => _timer != null;

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => _phone.Loop.Post(__ => { if (_timer != null) SendSignals(); }, null), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    // A phone of Android's common size (1080 x 1920 px at 420 dpi).
    class PhoneInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);

        public override double ScalingFactor => 2.625;
    }

    // The system styles (Device.Styles) a device provides.
    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = LabelStyle(24);
            resources[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            resources[Device.Styles.BodyStyleKey] = LabelStyle(14);
            resources[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            resources[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            resources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return resources;
        }

        static Style LabelStyle(double size) => new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
    }

    // The app's isolated storage (Xamarin.Forms' image cache): files under the app's data folder.
    sealed class FolderStore : IIsolatedStorageFile
    {
        static readonly string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "isolated");

        static string At(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(At(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(At(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(At(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(At(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(At(path)));
            return Task.FromResult<Stream>(new FileStream(At(path), mode, access, share));
        }
    }
}
