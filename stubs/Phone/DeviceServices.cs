// Stand-in for the app's platform projects: the DependencyService parts that Android would register
// ([assembly: Dependency]): where media files go, in the phone's data folder.
using System.IO;
using Xamarin.Forms;

namespace Phone
{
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
            DependencyService.RegisterSingleton<CourierApp.IMediaPath>(new MediaPath(phone.DataDir));
        }
    }
}
