/*
 * Holds the JSON text asset that BundleComponent.Initialize parses into its configuration.
 */
using UnityEngine;

public class BundleConfigComponent : MonoBehaviour
{
    #region PUBLIC_MEMBERS
    public TextAsset bundleConfigFile;
    #endregion //PUBLIC_MEMBERS
}
