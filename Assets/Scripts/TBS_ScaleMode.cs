/// <summary>
/// How GameObjectHelper.ScaleGameObjectToSize fits an object to a size: all axes, one axis, or the
/// modes it does not support yet (ScaleAndCrop, ScaleToFit).
/// </summary>
public enum TBS_ScaleMode
{
    ScaleAndCrop,
    ScaleToFit,
    ScaleToFill,
    ScaleWidthToFill,
    ScaleHeightToFill,
    ScaleDepthToFill
}
