/*
 * Serializable runtime record for a loaded AssetBundle: its identifier, path, asset, root object,
 * list of instances, timestamp, and active, loading and disposing flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NRBundle
{
	public String identifier;
	public String path;
	public AssetBundle bundleAsset;
	public GameObject bundleObject;
	public DateTime timestamp;
	public List<GameObject> bundleInstances = new List<GameObject>();
	public Boolean isActive;

	//---------------------------
	//Flags
	public Boolean isBeingLoaded;
	public Boolean isBeingDisposed;
	//--------------------------
}
