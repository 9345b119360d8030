/*
 * Each frame, sets the UI root's manual height from orientation and scales it up on tall screens.
 */
using UnityEngine;

public class NGUIScreenAdjustment : MonoBehaviour
{
	public UIRoot root;
	public float multiplier = 1f;

	private void Update()
	{
	   if (Screen.width > Screen.height)
		root.manualHeight = 320;
	   else
		root.manualHeight = 480;

	   // The height is reset above every frame, so scaling never compounds; e.g. 480 on a
	   // 1000-pixel screen with multiplier 1.5 becomes 720.
	   if (Screen.height > root.manualHeight * 2) 
		root.manualHeight = Mathf.FloorToInt(root.manualHeight * multiplier);
	}
}
