namespace CourierApp
{
    /// <summary>
    /// Each platform implements this to give an identifier of the device, sent with a login.
    /// </summary>
    public interface IDevice
    {
        string GetIdentifier();
    }
}
