// Stand-in for the app's platform projects: the DependencyService parts that Android would register
// ([assembly: Dependency]): network state, this device's identifier, and where media files go.
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Xamarin.Forms;

namespace Phone
{
    sealed class NetworkManager : CourierApp.INetworkManager
    {
        readonly Handset phone;

        public NetworkManager(Handset phone) { this.phone = phone; }

        /// <summary>Some network other than loopback is up, as the phone's connectivity service would say.</summary>
        public bool IsConnectedToInternet() => !phone.AirplaneMode && NetworkInterface.GetIsNetworkAvailable();
    }

    /// <summary>The device's identifier (as Android's ANDROID_ID: 16 hex digits), made once and kept in the data folder.</summary>
    sealed class PhoneDevice : CourierApp.IDevice
    {
        readonly string file;

        public PhoneDevice(string dataDir) { file = Path.Combine(dataDir, "device_id"); }

        public string GetIdentifier()
        {
            lock (this)
            {
                if (File.Exists(file))
                    return File.ReadAllText(file).Trim();
                var id = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
                File.WriteAllText(file, id);
                return id;
            }
        }
    }

    sealed class MediaPath : CourierApp.IMediaPath
    {
        readonly string folder;

        public MediaPath(string dataDir) { folder = Path.Combine(dataDir, "Music"); }

        public string GetMediaFilePath(string fileName)
        {
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }
    }

    static class DeviceServices
    {
        public static void Register(Handset phone)
        {
            DependencyService.RegisterSingleton<CourierApp.INetworkManager>(new NetworkManager(phone));
            DependencyService.RegisterSingleton<CourierApp.IDevice>(new PhoneDevice(phone.DataDir));
            DependencyService.RegisterSingleton<CourierApp.IMediaPath>(new MediaPath(phone.DataDir));
        }
    }
}
