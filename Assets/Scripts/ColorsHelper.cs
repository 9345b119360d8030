/*
 * Converts colors to six-digit RGB hex and parses hex strings back into colors.
 */
using System.Globalization;
using UnityEngine;

public class ColorsHelper
{
    public static string ColorToHex(Color32 color)
    {
        return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
    }

    /// <summary>
    /// Expects no leading '#'; "FF8000" gives 255, 128, 0 with alpha 255, and only an eight-digit
    /// string sets alpha.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte a = 255;

        if (hex.Length == 8)
            a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);

        return new Color32(r, g, b, a);
    }
}
