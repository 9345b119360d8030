/*
 * Moves this object across the ground relative to the camera's position. Initialize creates two
 * helper objects. Each frame, one follows the main camera's X and Z at its own height and the
 * other turns to face it. Translate copies that facing before stepping, and Unload destroys the
 * helpers.
 */
using UnityEngine;

public class NavigatorTranslationHelper : NRComponentBase
{
	private GameObject helperCameraPosition;

	private GameObject helperRotation;
	
	public void Initialize()
	{
		helperCameraPosition = new GameObject("HelperCameraPosition");
		helperRotation = new GameObject("HelperTranslation");
	}
	
	private void Update()
	{
		if(helperCameraPosition != null && helperRotation != null)
		{
			helperCameraPosition.transform.position = new Vector3(Camera.main.transform.position.x,helperCameraPosition.transform.position.y, Camera.main.transform.position.z);
			
			helperRotation.transform.LookAt(helperCameraPosition.transform.position);
		}
		
	}
	
	private void OnDrawGizmos()
	{
	     if(helperCameraPosition != null)
		{
			Gizmos.DrawLine(transform.position, helperCameraPosition.transform.position); 
		}   
	}
	
	public void Translate(Vector3 translation)
	{
		if(helperCameraPosition != null && helperRotation != null)
		{
			transform.rotation = helperRotation.transform.rotation;
			// Moves opposite to the given X and Z in the facing-aligned local frame; Y is dropped.
			transform.Translate(new Vector3(-translation.x, 0, -translation.z), Space.Self);
		}
	}
	
	public void Toggle (bool toggle)
	{
		if(helperCameraPosition != null)
		{
			helperCameraPosition.SetActive (toggle);   
		}
		
		if(helperRotation != null)
		{
			helperRotation.SetActive (toggle);
		}
	}
	
	public void SetRootObject (GameObject root)
	{
		// Reparents this object and both helpers under the root's parent, not under the root
		// itself.
		gameObject.transform.parent  = root.transform.parent;
		if(helperCameraPosition != null)
		{
			helperCameraPosition.transform.parent = root.transform.parent;
		}
		
		if(helperRotation != null)
		{
			helperRotation.transform.parent = root.transform.parent;
		}
	}
	
	protected override void Unload()
	{
		if(helperCameraPosition != null)
		{
			Destroy (helperCameraPosition);
		}
		
		if(helperRotation != null)
		{
			Destroy (helperRotation);
		}
		base.Unload();
	}
}
