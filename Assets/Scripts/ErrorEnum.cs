/// <summary>
/// Errors raised through NREventBus.RaiseThrowError. CommunicationGateway sends the number, not
/// the name, to the native app, so the values are fixed.
/// </summary>
public enum ErrorEnum
{
    CommunicationError = 1,
    NoInternet = 2,
    NoContents = 3,
    NoInternetContent = 4
}
