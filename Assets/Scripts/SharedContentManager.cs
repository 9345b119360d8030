/*
 * Hands out content objects and local paths for media items, keyed by their id, through a single
 * scene-persistent component. Initialize must run first: it indexes the items and maps each
 * downloadable one to a path under persistentDataPath. It then raises OnInitializationIsDone, at
 * once or after LansatoAssetBundleManager finishes preloading Bundle and CydaVel items. The Get
 * methods either return a path or start a coroutine that loads a prefab from Resources, fills it
 * with a texture read from the local path, and passes the instance to the caller's callback.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Collections;
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class SharedContentManager : LansatoGameObjectBase {

	// Const Definitions
	private const string YOUTUBE_PATH_PREFIX = "https://www.youtube.com/embed/";
	private const string BLACK_IMAGE_PATH = "/black.png";

	public delegate void OnInitializationIsDoneEvent();
	public event OnInitializationIsDoneEvent OnInitializationIsDone;

	/// <summary>
	/// Lazily creates a GameObject carrying this component when none exists yet; the new
	/// component's Awake also sets instance, so both assignments refer to the same object.
	/// </summary>
	public static SharedContentManager Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject("SharedContentManager", typeof(SharedContentManager)).GetComponent<SharedContentManager>();

			return instance;
		}
	}

	public void RaiseInitializationIsDone()
	{
		if (OnInitializationIsDone != null)
			OnInitializationIsDone();
	}

	private static SharedContentManager instance = null;

	Dictionary<long, MediaContentSDKModel> mediaContents = new Dictionary<long, MediaContentSDKModel>();
	Dictionary<long, string> localContents = new Dictionary<long, string>();

	const TextureFormat GALLERY_TEXTURE_FORMAT = TextureFormat.ARGB32;

	/// <summary>
	/// Keeps the first instance that wakes; a later copy does not replace it.
	/// </summary>
	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>
	/// Every branch ends by raising OnInitializationIsDone, either directly or, when bundles are
	/// preloaded, from AssetBundlesArePreLoaded once the bundle manager reports completion.
	/// Duplicate Ids make ToDictionary throw before any event is raised.
	/// </summary>
	public void Initialize (List<MediaContentSDKModel> mediaContents, bool loadBundlesOnDemand, int? maximumAllowedBundles) 
	{
		DontDestroyOnLoad(gameObject);

		this.mediaContents = mediaContents.ToDictionary(mc => mc.Id);

		// YouTube and URL items are not downloaded, so they get no local path.
		localContents = mediaContents.Where(m => m.MediaContentType != MediaContentType.Youtube && m.MediaContentType != MediaContentType.Url)
			.ToDictionary(mc => mc.Id, mc => GetMediaContentLocalPath(mc.Path));

		// Only Bundle and CydaVel items count as bundles; their local paths go to the bundle
		// manager, either for preloading now or under a bundle limit when loading on demand.
		List<string> bundleContents = mediaContents.Where(mc => mc.MediaContentType == MediaContentType.Bundle || mc.MediaContentType == MediaContentType.CydaVel).Select(mc => GetMediaContentLocalPath(mc.Path)).ToList();

		if (bundleContents.Count > 0) 
		{
			if (!loadBundlesOnDemand)
				PreLoadAssetBundles(bundleContents);
			else
			{
				// A null maximum leaves the bundle manager's current MaxAllowedBundles unchanged.
				if (maximumAllowedBundles != null)
					LansatoAssetBundleManager.Instance.MaxAllowedBundles = maximumAllowedBundles.Value;

				RaiseInitializationIsDone();
			}
		} 
		else
			RaiseInitializationIsDone();
	}

	void PreLoadAssetBundles (List<string> bundles)
	{
		DebugHelper.Log("LansatoSharedContentManager | Preload AssetBundles");
		// Subscribes before starting the preload so the completion event cannot be missed.
		LansatoAssetBundleManager.Instance.OnBundlesPreloadIsDone += AssetBundlesArePreLoaded;
		LansatoAssetBundleManager.Instance.PreloadAssetBundles(bundles);
	}

	void AssetBundlesArePreLoaded ()
	{
		DebugHelper.Log("LansatoSharedContentManager | AssetBundles are preloaded");
		RaiseInitializationIsDone();
	}

	public string GetDataFilePath (long mcid)
	{
		DebugHelper.Log(mcid.ToString());
		Uri uri = new Uri(mediaContents[mcid].Path);
		return Application.persistentDataPath + uri.AbsolutePath;
	}
		
	public void GetAssetBundle (MarkerComponent markerComponent, long mcid, Action<GameObject> callback)
	{
		LansatoAssetBundleManager.Instance.GetAssetBundle(markerComponent, localContents[mcid], callback);
	}

	public void GetImage (MarkerComponent markerComponent, long mcid, Action<GameObject> callback)
	{
		StartCoroutine(CreateImage(markerComponent, localContents[mcid], callback));
	}

	/// <summary>
	/// Reads the file through WWW, builds an ARGB32 texture from it and puts it on a content_image
	/// prefab instance.
	/// </summary>
	IEnumerator CreateImage (MarkerComponent markerComponent, string path, Action<GameObject> callback)
	{
		WWW www = new WWW(path);
		yield return www;

		Texture2D texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB32, false);
		www.LoadImageIntoTexture(texture);

		GameObject image = Resources.Load("Prefabs/content_image") as GameObject;
		GameObject imageInstance = Instantiate(image, Vector3.zero, image.transform.rotation) as GameObject;


		float rotationOffset = 0;
		// In UD mode the image's Y rotation follows the screen orientation: LandscapeLeft keeps 0,
		// LandscapeRight gives 180, Portrait -90 and PortraitUpsideDown 90. X and Z stay as the
		// prefab set them.
		if (FentaRenComponent.currentARMode == ARMode.UD)
		{
			switch (Screen.orientation)
			{
			case ScreenOrientation.LandscapeLeft:
				break;
			case ScreenOrientation.LandscapeRight:
				rotationOffset = 180;
				break;
			case ScreenOrientation.Portrait:
				rotationOffset = -90;
				break;
			case ScreenOrientation.PortraitUpsideDown:
				rotationOffset = 90;
				break;
			}

			imageInstance.transform.rotation = Quaternion.Euler(imageInstance.transform.rotation.eulerAngles.x,
				rotationOffset,
				imageInstance.transform.rotation.eulerAngles.z);
		}


		imageInstance.transform.localScale = image.transform.localScale;
		imageInstance.renderer.material.mainTexture = texture;

		// The width is scaled to match the picture's aspect ratio at the prefab's height. For a
		// 1024x512 texture and a Y scale of 0.5, the ratio is 2 and X becomes 1.0.
		float imageRatio = (float)texture.width/(float)texture.height;
		float imageInstanceScaleX = imageRatio * imageInstance.transform.localScale.y;
		imageInstance.transform.localScale = new Vector3(imageInstanceScaleX, imageInstance.transform.localScale.y, imageInstance.transform.localScale.z);

		if (callback != null) 
			callback(imageInstance);
	}

	public void GetUserDefinedComponent(long id, long? mcid, Action<GameObject> callback)
	{
		// With a null mcid no coroutine starts and the callback is never invoked.
		if (mcid != null) 
			StartCoroutine(CreateUserDefinedComponent(id, localContents[(long)mcid], callback));
	}

	IEnumerator CreateUserDefinedComponent(long id, string path, Action<GameObject> callback)
	{
		GameObject UDComponentPrefab = Resources.Load("Prefabs/user_defined") as GameObject;
		GameObject UDComponentInstance = Instantiate(UDComponentPrefab, Vector3.zero, Quaternion.identity) as GameObject;

		// The instance is returned inactive; the caller is left to activate it.
		if(UDComponentInstance != null)
			UDComponentInstance.SetActive(false);

		UserDefinedComponent UDComponent = (UserDefinedComponent)ComponentsHelper.AddComponent<UserDefinedComponent>(UDComponentInstance);

		// An empty path still yields a component, just without a mask texture.
		if(!string.IsNullOrEmpty(path))
		{
			WWW www = new WWW(path);
			yield return www;

			Texture2D texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB32, false);
			www.LoadImageIntoTexture(texture);

			if (UDComponent != null) 
				UDComponent.MaskTexture = texture;
		}

		callback(UDComponentInstance);
	}

	public void GetGallery(bool cameraOn, long? backgroundPhotoMCId, List<GalleryItem> galleryItems, Action<GameObject> callback)
	{
		StartCoroutine(CoCreateGallery(cameraOn, backgroundPhotoMCId, galleryItems, callback));
	}

	IEnumerator CoCreateGallery(bool cameraOn, long? backgroundPhotoMCId, List<GalleryItem> galleryItems, Action<GameObject> callback)
	{
		GameObject gallery = Resources.Load("Prefabs/gallery") as GameObject;
		GameObject galleryInstance = Instantiate(gallery, Vector3.zero, Quaternion.identity) as GameObject;

		Texture2D texture = null;
		if(backgroundPhotoMCId != null)
		{
			var path = localContents[(long)backgroundPhotoMCId];

			WWW www = new WWW(path);
			yield return www;

			// If no texture could be read, the gallery is initialized with a null background.
			if(www.texture != null)
			{
				texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture(texture);
			}
		}

		// Each item's Path is overwritten with the local path of its MCId, so every item id must
		// be in localContents.
		foreach (var item in galleryItems)
			item.Path = localContents[item.MCId];
		
		if(galleryInstance.GetComponentInChildren<GalleryOrchestrator>() != null)
			galleryInstance.GetComponentInChildren<GalleryOrchestrator>().Initialize(cameraOn, texture, galleryItems, galleryItems.Count - 1);

		if (callback != null)
			callback(galleryInstance);
	}

	public void GetUniWebView(Action<GameObject> callback)
	{
		UniWebViewComponentBase uniWebView = new GameObject("UniWebView", typeof(UniWebViewComponentBase)).GetComponent<UniWebViewComponentBase>();

		if (callback != null)
			callback(uniWebView.gameObject);
	}

	public string GetWebLocalFile (long mcid)
	{
		return WebLocalHelper.GetWebLocalIndexFile(localContents[mcid]);
	}

	public string GetYoutubeKey(long mcid)
	{
		return YOUTUBE_PATH_PREFIX + mediaContents[mcid].Path;
	}

	public string GetUrl(long mcid)
	{
		return mediaContents[mcid].Path;
	}

	public void GetLocalVideoInstance(Action<GameObject> callback)
	{
		GameObject localVideo = Resources.Load("Prefabs/local_video") as GameObject;
		GameObject localVideoInstance = Instantiate(localVideo, Vector3.zero, Quaternion.identity) as GameObject;

		// The callback is only called when instantiation produced an object.
		if (localVideoInstance != null) 
		{
			callback(localVideoInstance);
		}
	}

	public string GetLocalVideoFile (long mcid)
	{
		return localContents[mcid];
	}

	List<string> GetMediaContentLocalPaths (List<string> serverPaths)
	{
		List<string> paths = new List<string> ();
		foreach (string path in serverPaths) {
			paths.Add(GetMediaContentLocalPath(path));
		}
		return paths;
	}

	string GetMediaContentLocalPath (string path)
	{
		Uri uri = new Uri(path);
		return "file://" + Application.persistentDataPath + uri.AbsolutePath;
	}
}
