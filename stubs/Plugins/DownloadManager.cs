// Stand-in for the Plugin.DownloadManager package: Start downloads the file's Url with HttpClient
// in the background to the path PathNameForDownloadedFile gives (by default a Downloads folder
// in the user's local data), and keeps the file's Status.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Plugin.DownloadManager.Abstractions;

namespace Plugin.DownloadManager.Abstractions
{
    public enum DownloadFileStatus
    {
        INITIALIZED,
        RUNNING,
        COMPLETED,
        FAILED
    }

    public interface IDownloadFile
    {
        string Url { get; }
        DownloadFileStatus Status { get; }
        string DestinationPathName { get; }
    }

    public interface IDownloadManager
    {
        Func<IDownloadFile, string> PathNameForDownloadedFile { get; set; }
        IDownloadFile CreateDownloadFile(string url);
        void Start(IDownloadFile file, bool mobileNetworkAllowed = true);
    }
}

namespace Plugin.DownloadManager
{
    public static class CrossDownloadManager
    {
        public static IDownloadManager Current { get; } = new DownloadManagerImplementation();
    }

    class DownloadFile : IDownloadFile
    {
        public DownloadFile(string url) => Url = url;

        public string Url { get; }
        /// <summary>
        /// Status changes here raise no PropertyChanged, unlike the plugin's download file, so a
        /// page must poll Status to see the download end.
        /// </summary>
        public DownloadFileStatus Status { get; set; } = DownloadFileStatus.INITIALIZED;
        public string DestinationPathName { get; set; }
    }

    class DownloadManagerImplementation : IDownloadManager
    {
        static readonly HttpClient client = new HttpClient();

        public Func<IDownloadFile, string> PathNameForDownloadedFile { get; set; }

        public IDownloadFile CreateDownloadFile(string url) => new DownloadFile(url);

        /// <summary>
        /// mobileNetworkAllowed is ignored here; the plugin passes it to the platform so that it
        /// can hold a download back from the mobile network.
        /// </summary>
        public void Start(IDownloadFile file, bool mobileNetworkAllowed = true)
        {
            var download = (DownloadFile)file;
            download.DestinationPathName = PathNameForDownloadedFile?.Invoke(file) ?? DefaultPath(file.Url);
            download.Status = DownloadFileStatus.RUNNING;
            Task.Run(async () =>
            {
                try
                {
                    var bytes = await client.GetByteArrayAsync(download.Url);
                    Directory.CreateDirectory(Path.GetDirectoryName(download.DestinationPathName));
                    File.WriteAllBytes(download.DestinationPathName, bytes);
                    download.Status = DownloadFileStatus.COMPLETED;
                }
                catch (Exception)
                {
                    download.Status = DownloadFileStatus.FAILED;
                }
            });
        }

        static string DefaultPath(string url)
        {
            var name = Path.GetFileName(new Uri(url).LocalPath);
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Downloads");
            return Path.Combine(folder, string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name);
        }
    }
}
