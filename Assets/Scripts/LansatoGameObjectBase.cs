/*
 * Base component that destroys its whole GameObject when the event bus raises OnNRDispose;
 * subclasses may override Unload.
 */
using UnityEngine;

public class LansatoGameObjectBase : MonoBehaviour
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
        if(gameObject!=null) Destroy(gameObject);
    }
}
