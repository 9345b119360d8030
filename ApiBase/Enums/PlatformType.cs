namespace ApiBase.Enums
{
    /// <summary>
    /// The client platform sent with every request. EditorComm's selection grid lists the device
    /// platforms in their numeric order.
    /// </summary>
    public enum PlatformType
    {
        Android_GGP = 0,
        Apple = 1,
        Google_CarDboard = 2,
        Google_WideVine = 3,
        UnityPlayer = 4
    }
}
