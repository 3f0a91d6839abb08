namespace CourierApp
{
    /// <summary>
    /// Each platform implements this to tell whether the device can reach the internet.
    /// </summary>
    public interface INetworkManager
    {
        bool IsConnectedToInternet();
    }
}
