using UnityEngine;

public class ItemFC : MonoBehaviour
{
	public ScreenOrientationObserver screenOrientationObserver;

	/// <summary>
	/// Makes sure the object carries a ScreenOrientationObserver. The field is set only when this
	/// adds one.
	/// </summary>
	void Awake(){
		if (this.GetComponent<ScreenOrientationObserver>() == null) {
			screenOrientationObserver = gameObject.AddComponent<ScreenOrientationObserver>();
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
