// Stand-in for the Xamarin.Forms platform of the phone (what Forms.Init sets up on Android): device services,
// ticker, system styles, and the store behind Application.Properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>
    /// PlatformServices sends main-thread dispatch and timers to the phone's MainLoop and answers
    /// device queries with fixed values, while the other classes supply the ticker, screen sizes,
    /// system styles and file-backed stores for Application.Properties and isolated storage.
    /// </summary>
    sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly Handset phone;

        public PlatformServices(Handset phone) { this.phone = phone; }

        public bool IsInvokeRequired => !phone.Loop.IsMainThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light here, whereas Android reports the system's current light or dark setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => phone.Loop.Post(_ => action(), null);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => phone.Loop.StartTimer(interval, callback);
        public Ticker CreateTicker() => new PhoneTicker(phone.Loop);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        // Android's sizes in scaled pixels.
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
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStore(Path.Combine(phone.DataDir, "isolated"));

        /// <summary>
        /// Only notes the URI, whereas Xamarin.Forms on Android starts another app to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => phone.Note("opens " + uri);

        public void QuitApplication() => phone.Note("the app asked to quit");

        // Leaf views are measured by the length of their text, as a 360-dp-wide screen would roughly show it.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // A 10-character Label with no width bound gets width min(360, 80) = 80 and height 20
            // × ceil(80 / 80) = 20, in place of a native renderer's measurement.
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? "";
            var width = Math.Min(double.IsPositiveInfinity(widthConstraint) ? 360 : widthConstraint, 8 * Math.Max(4, text.Length));
            return new SizeRequest(new Size(width, 20 * Math.Max(1, Math.Ceiling(8.0 * text.Length / Math.Max(1, width)))));
        }
    }

    /// <summary>Animation frames on the main loop; each frame moves every running animation to its end.</summary>
    sealed class PhoneTicker : Ticker
    {
        readonly MainLoop loop;

        public PhoneTicker(MainLoop loop)
        {
            this.loop = loop;
            // Passes 60000 ms per frame, unlike Android's ticker, which passes the time actually
            // elapsed.
            loop.Tick = () => SendSignals(60000);
        }

        protected override void EnableTimer() { loop.TickerOn = true; loop.Wake(); }
        protected override void DisableTimer() { loop.TickerOn = false; }
    }

    sealed class PhoneDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>The system styles (Device.Styles) that Application looks up.</summary>
    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            void Add(string key, double size) =>
                resources[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            Add(Device.Styles.TitleStyleKey, 24);
            Add(Device.Styles.SubtitleStyleKey, 16);
            Add(Device.Styles.BodyStyleKey, 16);
            Add(Device.Styles.CaptionStyleKey, 12);
            Add(Device.Styles.ListItemTextStyleKey, 16);
            Add(Device.Styles.ListItemDetailTextStyleKey, 14);
            return resources;
        }
    }

    /// <summary>Keeps Application.Properties in a file of the phone's data folder, as the app's storage would.</summary>
    sealed class PropertiesStore : IDeserializer
    {
        readonly string file;
        readonly object gate = new object();

        public PropertiesStore(string dataDir) { file = Path.Combine(dataDir, "properties.xml"); }

        static DataContractSerializer Serializer() => new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (gate)
            {
                if (!File.Exists(file))
                    return Task.FromResult<IDictionary<string, object>>(null);
                using (var stream = File.OpenRead(file))
                using (var reader = XmlDictionaryReader.CreateTextReader(stream, XmlDictionaryReaderQuotas.Max))
                    return Task.FromResult<IDictionary<string, object>>((Dictionary<string, object>)Serializer().ReadObject(reader));
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (gate)
            {
                var temp = file + ".tmp";
                using (var stream = File.Create(temp))
                using (var writer = XmlDictionaryWriter.CreateTextWriter(stream))
                    Serializer().WriteObject(writer, new Dictionary<string, object>(properties));
                File.Move(temp, file, true);
            }
            return Task.CompletedTask;
        }
    }

    /// <summary>The app's private file store (IsolatedStorage) as a folder of the data folder.</summary>
    sealed class IsolatedStore : IIsolatedStorageFile
    {
        readonly string root;

        public IsolatedStore(string root) { this.root = root; Directory.CreateDirectory(root); }

        string Full(string path) => Path.Combine(root, path.TrimStart('/', '\\'));

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
