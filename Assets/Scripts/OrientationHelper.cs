/*
 * Reports landscape only when the screen is wider than tall; a square screen counts as portrait.
 */
using UnityEngine;

public partial class OrientationHelper : MonoBehaviour 
{
	public static Orientation CurrentOrientation
	{
		get
		{
			if(Screen.width > Screen.height) 
			{
				return Orientation.Landscape;
			}

			return Orientation.Portrait;
		}
	}
}
