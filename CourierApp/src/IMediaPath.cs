/*
 * Declares a platform hook that turns a media file name into a file path.
 */
namespace CourierApp
{
    public interface IMediaPath
    {
        string GetMediaFilePath(string fileName);
    }
}
