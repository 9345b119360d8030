using UnityEngine;

/// <summary>
/// This is the base abstract class for Unity components.
/// </summary>
public abstract class NRComponentBase : MonoBehaviour
{
    /// <summary>
    /// Start is called before the first frame update.
    /// </summary>
    protected virtual void Start()
    {
        // When the bus reports dispose, the component removes itself.
        NREventBus.Instance.OnNRDispose += Unload;
    }

    /// <summary>
    /// Called when the component is disable.
    /// </summary>
    protected virtual void OnDisable()
    {
        NREventBus.Instance.OnNRDispose -= Unload;
    }

    /// <summary>
    /// Unload issues when the scene is unload.
    /// </summary>
    protected virtual void Unload()
    {
        // Only this component is destroyed. The GameObject and its other components stay.
        GameObject.Destroy(this);
    }
}
