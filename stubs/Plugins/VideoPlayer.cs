// Stand-in for the Octane.Xam.VideoPlayer package: a Forms View holding the video source and
// how it plays.
using Octane.Xam.VideoPlayer.Constants;
using Xamarin.Forms;

namespace Octane.Xam.VideoPlayer.Constants
{
    public enum FillMode
    {
        Resize,
        ResizeAspect,
        ResizeAspectFill
    }
}

namespace Octane.Xam.VideoPlayer
{
    public class VideoSource
    {
        public string Uri { get; set; }

        public static implicit operator VideoSource(string source) => new VideoSource { Uri = source };
    }

    public class VideoPlayer : View
    {
        public VideoSource Source { get; set; }
        public bool AutoPlay { get; set; }
        public FillMode FillMode { get; set; }
    }
}
