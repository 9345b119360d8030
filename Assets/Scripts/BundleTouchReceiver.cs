/*
 * Turns a tap on this object into an OnTouchReceived event. It listens to the shared NREventBus
 * from Start until OnDestroy, adds a BoxCollider if one is missing so input raycasts can hit it,
 * and moves the object to layer 9.
 */
using UnityEngine;

public class BundleTouchReceiver : NRComponentBase {

	public event OnTouchReceivedEvent OnTouchReceived;
	
	public delegate void OnTouchReceivedEvent ( GameObject receiver);
	public void RaiseTouchReceived(GameObject receiver)
	{
		if (this.OnTouchReceived != null)
		{
			this.OnTouchReceived(receiver);
		}
	}

	private Vector2 lastPositionReceived = Vector2.zero;
	
	protected override void Start ()
	{
		base.Start ();
		NREventBus.Instance.OnInputUp += HandleNREventBusInstanceOnInputUp;
		NREventBus.Instance.OnInputMoved += HandleNREventBusInstanceOnInputMoved;
		NREventBus.Instance.OnResetSingleInput += HandleNREventBusInstanceOnResetSingleInput;
		if (this.GetComponent<BoxCollider>() == null)
		{
			this.gameObject.AddComponent<BoxCollider>();
		}
		this.gameObject.layer = 9;
	}
	
	protected override void OnDisable ()
	{		
		base.OnDisable ();
	}

	void OnDestroy ()
	{
		// Unsubscribing here keeps the bus singleton from calling into a destroyed component.
		NREventBus.Instance.OnInputUp -= HandleNREventBusInstanceOnInputUp;
		NREventBus.Instance.OnInputMoved -= HandleNREventBusInstanceOnInputMoved;
		NREventBus.Instance.OnResetSingleInput -= HandleNREventBusInstanceOnResetSingleInput;
	}
	
	void HandleNREventBusInstanceOnInputMoved (Vector2 screenPosition, RaycastHit hit)
	{
	}
	
	/// <summary>
	/// Counts only a release whose raycast hit this object and whose input did not move, so a drag
	/// over the object raises nothing.
	/// </summary>
	void HandleNREventBusInstanceOnInputUp (Vector2 screenPosition, RaycastHit hit, bool hasMoved)
	{
		if (hit.transform != null && hit.transform.gameObject == this.gameObject && !hasMoved)
		{
			RaiseTouchReceived(this.gameObject);
		}
	}
	
	void HandleNREventBusInstanceOnResetSingleInput (Vector2 screenPosition, RaycastHit hit)
	{
	}
}
