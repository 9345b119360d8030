/// <summary>
/// Converts a byte count to megabytes at 1048576 bytes each.
/// </summary>
public class UnitConversionHelper
{
	public UnitConversionHelper()
	{
	}

	public static float ConvertBytesToMegabytes(int bytes)
	{
		return (bytes / 1048576.0f);
	}
}
