/*
 * Thin wrappers over Unity's Debug that prefix each message with its level, such as "ERROR: " for
 * errors, and report whether this is a debug build.
 */
using UnityEngine;

public class DebugHelper
{
    #region Methods

    public static bool IsDebugBuild()
    {
        return Debug.isDebugBuild;
    }

    public static void Log(string message)
    {
        Debug.Log("LOG: " + message);
    }

    public static void LogError(string message)
    {
        Debug.LogError("ERROR: " + message);
    }

    public static void LogWarning(string message)
    {
        Debug.LogWarning("WARNING: " + message);
    }

    #endregion Methods
}
