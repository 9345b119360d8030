using System;
using UnityEngine;

namespace ApiBase
{
    /// <summary>
    /// Picks the image size that fits the device: the service scales an image to the width asked
    /// for in the path's query.
    /// </summary>
    public static class ApiImagePathHelper
    {
        public static string getOptimalImagePath(string path)
        {
            int width = Math.Max(Screen.width, Screen.height);
            return path + (path.Contains("?") ? "&" : "?") + "width=" + width;
        }
    }
}
