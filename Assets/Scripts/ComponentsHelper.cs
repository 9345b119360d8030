/*
 * Returns the existing component of type T on the object, adding one only when none is present.
 */
using UnityEngine;

public static class ComponentsHelper
{
    public static Component AddComponent<T>(GameObject obj)
    {
        if (obj.GetComponent(typeof(T)) == null)
            return obj.AddComponent(typeof(T));
        else
            return obj.GetComponent(typeof(T));
    }
}
