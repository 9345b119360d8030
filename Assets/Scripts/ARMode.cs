/// <summary>
/// Which kind of scene is loaded; NRScenesManager sets it from the scene name. NotAR is the zero
/// value, so it holds until a scene sets the mode.
/// </summary>
public enum ARMode
{
    NotAR,
    Image,
    UD
}
