namespace ApiBase.Enums
{
    /// <summary>
    /// The client platform sent with every request.
    /// </summary>
    public enum PlatformType
    {
        UnityPlayer = 0,
        Android_GGP = 1,
        Apple = 2,
        Google_CarDboard = 3,
        Google_WideVine = 4
    }
}
