/*
 * Drags, rotates and scales a root object from NREventBus input events while this component is
 * enabled. Initialize picks the root and records its starting transform, which Reset restores.
 * Dragging keeps the grab point's XZ offset from the object for the length of a touch. The offset
 * is cleared on input up, on a single-input reset and on any frame with no touches.
 */
using System;
using UnityEngine;

public class NavigatorComponentGesture : NavigatorComponentBase
{
	private GameObject rootObject;
	private Vector3 initialPosition = Vector3.zero;
	private Quaternion initialRotation = Quaternion.identity;
	private Vector3 initialScale = Vector3.one;
	private Vector3 positionOffset = Vector3.zero;
	
	private void OnEnable()
	{
		NREventBus.Instance.OnInputMoved += HandleNREventBusInstanceOnInputMoved;
		NREventBus.Instance.OnInputUp += HandleNREventBusInstanceOnInputUp;
		NREventBus.Instance.OnResetSingleInput += HandleNREventBusInstanceOnResetSingleInput;
		NREventBus.Instance.OnPinchDetected += HandleNREventBusInstanceOnPinchDetected;
		NREventBus.Instance.OnRotationDetected += HandleNREventBusInstanceOnRotationDetected;
	}
	
	protected override void OnDisable()
	{
		base.OnDisable();
		
		NREventBus.Instance.OnInputMoved -= HandleNREventBusInstanceOnInputMoved;
		NREventBus.Instance.OnInputUp -= HandleNREventBusInstanceOnInputUp;
		NREventBus.Instance.OnResetSingleInput -= HandleNREventBusInstanceOnResetSingleInput;
		NREventBus.Instance.OnPinchDetected -= HandleNREventBusInstanceOnPinchDetected;
		NREventBus.Instance.OnRotationDetected -= HandleNREventBusInstanceOnRotationDetected;
	}
	
	
	public void Initialize(string rootObjectName)
	{
		// A null name, or a name that is not found, targets this object.
		if(rootObjectName != null)
		{
			if(GameObject.Find(rootObjectName))
			{
				rootObject = GameObject.Find(rootObjectName);
			}
			else 
			{
				DebugHelper.Log("Navigator Root Object Not Found");
				rootObject = gameObject;
			}
		}
		else
		{
			rootObject = gameObject;
		}
	
		// Captured once here; Initialize must run before any event handler, since they all use
		// rootObject.
		initialPosition = rootObject.transform.position;
		initialRotation = rootObject.transform.rotation;
		initialScale = rootObject.transform.localScale;
	}
	
	private void Update()
	{
		if(Input.touchCount == 0)
		{
			positionOffset = Vector3.zero;
		}
	}
	

	private void HandleNREventBusInstanceOnInputMoved(Vector2 screenPosition, RaycastHit hit)
	{
		// A zero hit point is treated as no hit and ignored.
		if(hit.point != Vector3.zero)
		{
			// The first move of a drag stores the XZ offset: an object at (5,0,5) and a hit at
			// (4,0,3) give (1,0,2). A later hit at (6,0,6) places the object at (7,y,8), keeping
			// its height.
			if(positionOffset == Vector3.zero)
			{
				positionOffset = new Vector3(rootObject.transform.position.x - hit.point.x, 0, rootObject.transform.position.z - hit.point.z);
			}
				
			rootObject.transform.position = new Vector3(hit.point.x + positionOffset.x, rootObject.transform.position.y, hit.point.z + positionOffset.z);
		}
	}

	private void HandleNREventBusInstanceOnInputUp(Vector2 screenPosition, RaycastHit hit, bool hasMoved)
	{
		
		positionOffset = Vector3.zero;
	}
	
	private void HandleNREventBusInstanceOnResetSingleInput(Vector2 screenPosition, RaycastHit hit)
	{
		positionOffset = Vector3.zero;
	}
	
	private void HandleNREventBusInstanceOnRotationDetected(float angle, Vector3 cross)
	{
		if(angle != 0 && cross != Vector3.zero)
		{
			// Turns about world Y; the sign of cross.z decides the direction of the turn.
			if (cross.z < 0)
			{
				angle = -angle;
			}
			
			rootObject.transform.Rotate(new Vector3(0, angle, 0), Space.World);
		}
		
	}

	private void HandleNREventBusInstanceOnPinchDetected(float scalePercent)
	{
		
		// Multiplies the current scale by scalePercent/100, so 110 grows it by 10% and repeated
		// pinches compound.
		rootObject.transform.localScale = scalePercent * rootObject.transform.localScale / 100;
		
	}
	
	public void Toggle (bool toggle)
	{

	  
	  
	}

	

	public void Reset()
	{
			rootObject.transform.position = initialPosition;
			rootObject.transform.rotation = initialRotation;
			rootObject.transform.localScale = initialScale;
	}



}
