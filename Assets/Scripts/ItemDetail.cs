/*
 * Adds a ScreenOrientationObserver on Awake when this object has none, storing it in
 * screenOrientationObserver.
 */
using UnityEngine;

public class ItemDetail : MonoBehaviour 
{
    public ScreenOrientationObserver screenOrientationObserver;
	
	
	private void Awake()
	{
		if(GetComponent<ScreenOrientationObserver>() == null)
		{
			screenOrientationObserver = this.gameObject.AddComponent<ScreenOrientationObserver>();
		}
	}
	
	

}
