using UnityEngine;

public class NRGameObjectBase : MonoBehaviour
{
	protected virtual void OnEnable()
	{
		// Subscribes on every enable, pairing the removal in OnDisable.
		NREventBus.Instance.OnNRDispose += Unload;
	}

	/// <summary>
	/// We unsubscribe to the OnDispose event when this object is disabled
	/// </summary>
	protected virtual void OnDisable()
	{
		NREventBus.Instance.OnNRDispose -= Unload;
	}

	/// <summary>
	/// Just destroy the GameObject
	/// </summary>
	protected virtual void Unload()
	{
		// Unity's overloaded null check is false for an already destroyed object, so a repeated
		// dispose does not destroy twice.
		if (gameObject != null)
		{
			Destroy(gameObject);
		}
	}
}
