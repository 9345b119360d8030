/*
 * Base component that destroys only itself, not its GameObject, when the event bus raises
 * OnNRDispose.
 */
using UnityEngine;

public class LansatoComponentBase : MonoBehaviour
{
    protected virtual void Start()
    {
        NREventBus.Instance.OnNRDispose += Unload;
	}

    protected virtual void OnDestroy()
    {
        NREventBus.Instance.OnNRDispose -= Unload;
    }

    protected virtual void Unload()
    {
        Destroy(this);
    }
}
