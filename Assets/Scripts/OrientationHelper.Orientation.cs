// OrientationHelper's Orientation enum, in its own file as a part of the partial class.
public partial class OrientationHelper
{
    /// <summary>
    /// Screen orientation as OrientationHelper.CurrentOrientation reports it.
    /// </summary>
    public enum Orientation
    {
        Portrait,
        Landscape
    }
}
