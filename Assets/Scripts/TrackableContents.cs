/*
 * Holds integer entries; an empty list disables NavigatorComponent's video button.
 */
using System.Collections.Generic;
using UnityEngine;
using Qualcomm.Vuforia.UnityExtensions;


[System.Serializable]
public class TrackableContents : MonoBehaviour {

	public List<int> files = new List<int>();

}
