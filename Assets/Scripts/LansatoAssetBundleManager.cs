using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;

/// <summary>
/// Loads bundles from a path, keeps loaded bundles by path and instantiated ones by marker
/// identifier, and frees unused ones on a memory warning.
/// </summary>
public class LansatoAssetBundleManager : NRComponentBase {
	private Dictionary<string, NRBundle> loadedBundles = new Dictionary<string, NRBundle>();
	private Dictionary<string, NRBundle> instantiatedBundles = new Dictionary<string, NRBundle>();
	private List<NRBundle> activeBundles = new List<NRBundle>();

	private static LansatoAssetBundleManager instance = null;
	public static LansatoAssetBundleManager Instance
	{
		get{
			if (instance == null) {
				// Created lazily on the object tagged "fentaren", so that object must exist
				// before first access.
				instance = (LansatoAssetBundleManager)ComponentsHelper.AddComponent<LansatoAssetBundleManager> (GameObject.FindGameObjectWithTag ("fentaren"));
			}

			return instance;
		}
	}

	#region PRELOAD ASSET BUNDLES

	public delegate void OnBundlesPreloadIsDoneEvent();
	public event OnBundlesPreloadIsDoneEvent OnBundlesPreloadIsDone;

	public void RaiseBundlesPreloadIsDone (){
		if (OnBundlesPreloadIsDone != null) {
			OnBundlesPreloadIsDone ();
		}
	}
		
	/// <summary>
	/// The preload-done event fires when this count returns to zero, including after a failed load.
	/// If every path is already loaded, it never fires.
	/// </summary>
	private int numberOfBundlesToPreload;

	#endregion

	#region SIZE CAP
	public int MaxAllowedBundles {
		get;
		set;
	}
	#endregion SIZE CAP


	#region ON DEMAND LOADING
	public bool LoadBundlesOnDemand {
		get;
		set;
	}
	#endregion

	protected override void Start(){
		base.Start ();
	}

	void OnEnable(){
		NREventBus.Instance.OnMemoryWarning += MemoryWarningReceived;
	}

	protected override void OnDisable(){
		NREventBus.Instance.OnMemoryWarning -= MemoryWarningReceived;
		base.OnDisable ();
	}

	protected override void Unload ()
	{
		if (instantiatedBundles.Count > 0) { 

			// Keys are copied because DisposeBundle changes the dictionaries during the loop.
			string[] instantiatedBundlesKeys = instantiatedBundles.Keys.ToArray ();
			foreach (string key in instantiatedBundlesKeys) {
				DisposeBundle (instantiatedBundles [key]);
			}
		}
		// Bundles that were preloaded and never instantiated are unloaded too.
		foreach (NRBundle bundle in loadedBundles.Values.ToArray ()) {
			DisposeBundle (bundle);
		}

		base.Unload ();
	}

	#region LOAD
	/// <summary>
	/// Preloads the asset bundles for a group a given paths
	/// </summary>
	/// <param name="paths">Paths.</param>
	public void PreloadAssetBundles (List<string> paths){

		foreach (string path in paths) {
			// We only Process the asset bundle assets if the bundle has not been previously loaded
			if (!IsBundleLoaded (path)) {
				// Incremented for every coroutine before any of them can finish, so the count
				// cannot reach zero early.
				numberOfBundlesToPreload ++;
				StartCoroutine(COLoadAssetBundle(null, path, null));
			}
		}
	}

	private void BundleWasPreloaded(){
		numberOfBundlesToPreload --;
		if (numberOfBundlesToPreload == 0) {
			RaiseBundlesPreloadIsDone ();
		}
	}
		
	/// <summary>
	/// Gets the bundle object from a given path, checks if its loaded first and then instantiantes it.
	/// </summary>
	/// <param name="markerComponent">Marker component.</param>
	/// <param name="path">Path.</param>
	/// <param name="callback">Callback.</param>
	public void GetAssetBundle (MarkerComponent markerComponent, string path, Action<GameObject> callback){

		//Check if the instance is already instantiated
		if (IsBundleInstantiated (markerComponent.Identifier)) {
			// A bundle still loading for this identifier is waited on, not loaded a second time.
			if (instantiatedBundles [markerComponent.Identifier].isBeingLoaded) {
				StartCoroutine (COWaitForBundleToFinish (markerComponent, instantiatedBundles [markerComponent.Identifier], callback));
			} else {
				InstantiateAssetBundle (markerComponent, instantiatedBundles [markerComponent.Identifier], callback);
			}
		}else {
			
			//Start the Loading of the bundle
			if (IsBundleLoaded (path)) {
				// A bundle still loading for this path is waited on, not loaded a second time.
				if (loadedBundles [path].isBeingLoaded) {
					StartCoroutine (COWaitForBundleToFinish (markerComponent, loadedBundles [path], callback));
				} else {
					InstantiateAssetBundle (markerComponent, loadedBundles [path], callback);
				}
			} else {
				StartCoroutine (COLoadAssetBundle (markerComponent, path, callback));
			}
		}

	}

	/// <summary>
	/// Determines whether this instance is bundle loaded the specified path.
	/// </summary>
	/// <returns><c>true</c> if this instance is bundle loaded the specified path; otherwise, <c>false</c>.</returns>
	/// <param name="path">Path.</param>
	private bool IsBundleLoaded(string path){

		bool isLoaded = false;

		if (loadedBundles != null && loadedBundles.Count > 0 &&  loadedBundles.ContainsKey (path))
			isLoaded = true;

		return isLoaded;
	}

	/// <summary>
	/// Determines whether this instance is bundle instantiated the specified key.
	/// </summary>
	/// <returns><c>true</c> if this instance is bundle instantiated the specified key; otherwise, <c>false</c>.</returns>
	/// <param name="key">Key.</param>
	private bool IsBundleInstantiated(string key){

		bool isInstantiated = false;

		if (instantiatedBundles != null && instantiatedBundles.Count > 0 &&  instantiatedBundles.ContainsKey (key))
			isInstantiated = true;

		return isInstantiated;
	}

	/// <summary>
	/// Coroutine to Load the AssetBundle from the given URL using WWW
	/// </summary>
	/// <returns>The asset bundle.</returns>
	/// <param name="markerComponent">Marker component.</param>
	/// <param name="path">Path.</param>
	/// <param name="callback">Callback.</param>
	private IEnumerator COLoadAssetBundle(MarkerComponent markerComponent, string path, Action<GameObject> callback){
		
		if (!string.IsNullOrEmpty (path)) {
			NRBundle bundle = new NRBundle ();
			bundle.path = path;
			bundle.isBeingLoaded = true;
			//Add Bundle to LoadedBundles now, so that another request for the path waits for this load
			loadedBundles.Add (path, bundle);

			WWW localWWW = new WWW(path);
			yield return localWWW;

			// On any failure the bundle is not stored and no callback is raised, but a preload
			// still counts as done below.
			if (localWWW.isDone && localWWW.error == null) {

				if(localWWW.assetBundle != null){					

					//Instantiate the Asset Bundle as an Async Process
					AssetBundle assetBundle = localWWW.assetBundle;
					bundle.bundleAsset = assetBundle;

					// Loads only the bundle's main asset, as a GameObject.
					AssetBundleRequest request = assetBundle.LoadAsync(assetBundle.mainAsset.name, typeof(GameObject));
					yield return request;

					bundle.bundleObject = request.asset as GameObject;

					//Instantiate the given instance
					if (callback != null && markerComponent != null) {
						bundle.identifier = markerComponent.Identifier;
						InstantiateAssetBundle (markerComponent, bundle, callback);
					}

					bundle.isBeingLoaded = false;
				}else{
					DebugHelper.LogError ("Asset Bundle Is Null on WWW");
				}
			}else{
				DebugHelper.LogError ("There was an error loading the bundle " + localWWW.error);
			}

			// A failed load is forgotten, so that a later request loads the path again.
			if (bundle.isBeingLoaded) {
				loadedBundles.Remove (path);
			}

			if (localWWW != null)
				localWWW.Dispose ();
		}else{
			DebugHelper.LogError ("Asset Bundle Path is null or empty. Cannot Preload Bundle");
		}

		//If the callback is null, then we are only Pre-Loading the asset
		if (callback == null) {
			BundleWasPreloaded ();
		}
	}

	/// <summary>
	/// If the bundle is being loaded, we need to wait for the loading process to finish before instantiating
	/// </summary>
	/// <returns>The wait for bundle to finish.</returns>
	/// <param name="markerComponent">Marker component.</param>
	/// <param name="bundle">Bundle.</param>
	/// <param name="callback">Callback.</param>
	private IEnumerator COWaitForBundleToFinish(MarkerComponent markerComponent, NRBundle bundle, Action<GameObject> callback){
		// Polls each frame. If the load fails, bundleObject stays null and this loop never ends.
		while (bundle.bundleObject == null) {
			yield return 0;
		}
		InstantiateAssetBundle (markerComponent, bundle, callback);
	}
	#endregion LOAD

	#region INSTANTIATION
	/// <summary>
	/// Instantiates the asset bundle.
	/// </summary>
	/// <param name="markerComponent">Marker component.</param>
	/// <param name="bundle">Bundle.</param>
	/// <param name="callback">Callback.</param>
	private void InstantiateAssetBundle(MarkerComponent markerComponent, NRBundle bundle, Action<GameObject> callback){

		//Instantiate the Object
		GameObject instantiatedObject = (GameObject)UnityEngine.Object.Instantiate (bundle.bundleObject, Vector3.zero, bundle.bundleObject.transform.rotation);

		//UD Special Case
		float atRot = 0f;
		// In UD mode only the yaw is replaced to match screen orientation. X and Z come from the
		// prefab.
		if (FentaRenComponent.currentARMode == ARMode.UD) {
			switch (Screen.orientation) {
			case ScreenOrientation.LandscapeLeft:
				atRot = 180f;
				break;
			case ScreenOrientation.LandscapeRight:
				atRot = 0f;
				break;
			case ScreenOrientation.Portrait:
				atRot = 90f;
				break;
			case ScreenOrientation.PortraitUpsideDown:
				atRot = -90;
				break;
			}
			instantiatedObject.transform.rotation = Quaternion.Euler(instantiatedObject.transform.rotation.eulerAngles.x, atRot, instantiatedObject.transform.rotation.eulerAngles.z);
		}

		instantiatedObject.transform.localScale = bundle.bundleObject.transform.localScale;
		instantiatedObject.SetActive (true);

		//Add the instance to the Bundle object list
		bundle.bundleInstances.Add (instantiatedObject);
		bundle.timestamp = DateTime.Now;

		// Overwrites any earlier entry for this identifier. The same bundle can be listed under
		// several identifiers.
		bundle.identifier = markerComponent.Identifier;
		instantiatedBundles [markerComponent.Identifier] = bundle;

		//Raise the associated event
		if (callback != null) {
			callback (instantiatedObject);
		}
	}

	/// <summary>
	/// Toggles the state of the bundle.
	/// </summary>
	/// <param name="identifier">Identifier.</param>
	/// <param name="toggle">If set to <c>true</c> toggle.</param>
	public void ToggleBundleState (string identifier, bool toggle){
		if (instantiatedBundles.ContainsKey (identifier)) {
			instantiatedBundles [identifier].isActive = toggle;
		}
	}
	#endregion INSTANTIATION

	#region DISPOSAL
	private void MemoryWarningReceived(){
		// Instantiated bundles are freed first, so loaded bundles whose instances were just
		// destroyed count as inactive in the next pass.
		DisposeInstantiatedBundles ();
		DisposeLoadedBundles ();
	}

	private void DisposeLoadedBundles(){
		
		List<NRBundle> bundlesForDispose = new List<NRBundle> ();

		if (loadedBundles != null && loadedBundles.Count > 0) {
			foreach (NRBundle bundle in loadedBundles.Values.Where (b => !b.isBeingLoaded)) {
				// A bundle qualifies when it has no instances or none of them is active.
				if (bundle.bundleInstances.Count == 0) {
					bundlesForDispose.Add (bundle);
				} else if(bundle.bundleInstances.Count(b => b.activeSelf == true) == 0){
					bundlesForDispose.Add (bundle);
				}
			}
		}

		if (bundlesForDispose.Count > 0) {
			foreach (NRBundle bundle in bundlesForDispose) {
				DisposeBundle (bundle);
			}
		}
	}

	private void DisposeInstantiatedBundles(){
		
		List<NRBundle> bundlesForDispose = new List<NRBundle> ();
		if (instantiatedBundles != null && instantiatedBundles.Count > 0) {

			foreach (NRBundle bundle in instantiatedBundles.Values) {

				// Active bundles are remembered so that inactive entries sharing the same asset
				// are kept.
				if (bundle.bundleInstances.Any (i => i != null && i.activeSelf)) {
					activeBundles.Add (bundle);
				} else if (!activeBundles.Any (b => b.bundleAsset == bundle.bundleAsset)) {
					DisposeBundle (bundle);	
					bundlesForDispose.Add (bundle);
				}
			}
		}
		// Removal is deferred until after the loop because the dictionary cannot change while it
		// is enumerated.
		if (bundlesForDispose != null && bundlesForDispose.Count > 0) {
			foreach (string key in instantiatedBundles.Keys.ToArray ()) {

				if (bundlesForDispose.Contains (instantiatedBundles [key])) {
					instantiatedBundles.Remove (key);
				}

			}
		}
		activeBundles.Clear ();
	}

	public void DestroyBundle(string identifier) {
		if (instantiatedBundles.ContainsKey (identifier)) {
			
			NRBundle bundle = instantiatedBundles [identifier];

			List<GameObject> replicasForDispose = new List<GameObject> ();
			foreach (GameObject bundlereplica in bundle.bundleInstances) {
				if (bundlereplica != null) {
					replicasForDispose.Add (bundlereplica);
					// Destroys the instances but keeps the loaded bundle for reuse.
					Destroy (bundlereplica);
				}
			}
			foreach (GameObject replica in replicasForDispose) {
				bundle.bundleInstances.Remove (replica);
			}
			instantiatedBundles.Remove (identifier);
		}
	}

	private void DisposeBundle (NRBundle bundle) {
		bundle.isBeingDisposed = true;	

		//Dispose of the whole bundle manifest from memory
		if (bundle.bundleAsset != null) {
			// Unload(true) also destroys every object loaded from the bundle, including live
			// instances.
			bundle.bundleAsset.Unload (true);
			bundle.bundleAsset = null;
		}

		//Remove it from loaded bundles
		if (loadedBundles != null && loadedBundles.Count > 0 && bundle.path != null && loadedBundles.ContainsKey (bundle.path)) {
			loadedBundles.Remove (bundle.path);
		}

		//Dispose of the cached asset
		if (bundle.bundleObject != null)
			Destroy (bundle.bundleObject);

		//Destroy all generated instances
		if (bundle.bundleInstances != null && bundle.bundleInstances.Count > 0) {
			foreach (GameObject instance in bundle.bundleInstances) {
				Destroy (instance);
			}
		}
		bundle.isBeingDisposed = false;
	}
	#endregion DISPOSAL
}
