/*
 * Runs one gallery entry. It fills its labels and share settings from a GalleryItem, loads its
 * texture, and reacts to the texture's scale and touch events. Awake wires handlers to the
 * orientation observer and the texture, and OnDestroy removes them, so orchestrator and texture
 * must be assigned first. When enlarging finishes, the description fades in and sharing is enabled
 * for the texture's full-screen rect. Each frame Update turns the texture sideways unless the item
 * is near the world origin, and fades the item in once its texture has loaded.
 */
using System;
using System.Collections;

using UnityEngine;

public class GalleryItemComponent : MonoBehaviour
{

		/// <summary>
		/// World distance from the origin under which the item counts as centred and faces straight
		/// ahead.
		/// </summary>
		private const float MIN_DISTANCE_TO_CENTER = 0.25f;
		/// <summary>
		/// Yaw in degrees that off-centre items turn toward; the sign follows the side of the
		/// origin they are on.
		/// </summary>
		private const float ROTATION_ANGLE = 55f;
		/// <summary>
		/// Degrees per second: at 60 fps a frame turns at most 5 degrees, so going from 55 to 0
		/// takes about 11 frames.
		/// </summary>
		private const float ROTATION_SPEED = 300f;

		public UICamera camera;
		public GalleryOrchestrator orchestrator;
		public GalleryTextureComponent texture;
		public UIScrollView scrollView;
		public TweenAlpha alphaTweenBackground;
		public TweenAlpha alphaTweenDescription;
		public GalleryItem item;
		public UILabel labelTitleThumbnail;
		public UILabel labelInformation;
		public UILabel labelTitle;
		public UILabel labelDescription;
		/// <summary>
		/// Keeps the last centring state so the thumbnail title fade plays only on a change, not
		/// every frame.
		/// </summary>
		public bool isCentered = false;
		public bool share;
		public bool shareImage;
		public bool shareLocation;
		public string shareText;
		public NGUIShareController shareController;
		public GameObject gallery;

		/// <summary>
		/// Records whether the description was fully visible when it was hidden for a screenshot,
		/// so it is restored only in that case.
		/// </summary>
		private bool descriptionWasOpen = false;

		public GalleryItemComponent ()
		{
		}

		void Awake ()
		{
				// Located by name in the scene; Update uses its UISprite and TweenAlpha.
				gallery = GameObject.Find ("Sprite-Timeline");
				orchestrator.screenOrientationObserver.OnOrientationHasChanged += HandleOrchestratorscreenOrientationObserverOnOrientationHasChanged;
				texture.OnScaleIsDone += HandleTextureOnScaleIsDone;
				texture.OnItemIsGoingToScale += HandleTextureOnItemIsGoingToScale;
				texture.OnTextureWasTouched += HandleTextureOnWasTouched;

		}

		void OnDestroy ()
		{
				orchestrator.screenOrientationObserver.OnOrientationHasChanged -= HandleOrchestratorscreenOrientationObserverOnOrientationHasChanged;
				texture.OnScaleIsDone -= HandleTextureOnScaleIsDone;
				texture.OnItemIsGoingToScale -= HandleTextureOnItemIsGoingToScale;
				texture.OnTextureWasTouched -= HandleTextureOnWasTouched;
		}

		#region API

		public virtual void Initialize (GalleryItem item)
		{
				this.item = item;

				// Each label is written only if it exists and its source text is non-empty, so
				// empty fields keep whatever the label already shows.
				if (labelTitle != null && !string.IsNullOrEmpty (item.Title)) {
						labelTitle.text = item.Title;
				}

				if (labelTitleThumbnail != null && !string.IsNullOrEmpty (item.Title)) {
						labelTitleThumbnail.text = item.Title;
				}

				if (labelDescription != null && !string.IsNullOrEmpty (item.Description)) {
						labelDescription.text = item.Description;
				}

				if (labelInformation != null && !string.IsNullOrEmpty (item.Information)) {
						labelInformation.text = item.Information;
				}

				// Share settings are copied only when item.Share is true; otherwise the serialized
				// values stay.
				if (item.Share) {
						share = item.Share;
						shareText = item.ShareText;
						shareImage = item.ShareImage;
						shareLocation = item.ShareLocation;
				}

				texture.Initialize (item.Path);
		}

		#endregion
		void HandleTextureOnItemIsGoingToScale (bool toFullScreen)
		{
				// The background fades toward the full-screen state while the thumbnail title
				// fades the other way, and scrolling is off while enlarged.
				alphaTweenBackground.Play (toFullScreen);
				labelTitleThumbnail.GetComponent<TweenAlpha> ().Play (!toFullScreen);
				scrollView.enabled = !toFullScreen;

				if (!toFullScreen) {

						// The description is hidden as shrinking starts but is shown only after
						// enlarging finishes, in HandleTextureOnScaleIsDone.
						alphaTweenDescription.Play (toFullScreen);
						NGUIOrchestrator.Instance.GalleryIsInFullScreen (false);
				} else {
						NGUIOrchestrator.Instance.GalleryIsInFullScreen (true);
				}
		}

		void HandleTextureOnScaleIsDone (bool fullScreen)
		{

				if (fullScreen) {

						alphaTweenDescription.Play (fullScreen);
						if (share) {
								Rect frame = texture.GetTextureFullScreenRect ();
								shareController.SetScreenshotScreenRect (frame);
								// Removing before adding keeps one subscription even when full
								// screen is reached repeatedly.
								shareController.OnTakingScreenShot -= TakingScreenshot;
								shareController.OnTakingScreenShot += TakingScreenshot;
								shareController.Enable (shareText, shareImage, shareLocation);
						}
				} else {
						if (share) {
								shareController.Disable ();
								shareController.OnTakingScreenShot -= TakingScreenshot;
						}
				}
		}

		void TakingScreenshot ()
		{
				// Subscribed for each capture and removed in ScreenshotIsDone, so each screenshot
				// gets one restore.
				shareController.OnScreenshotTakenFromGallery += ScreenshotIsDone;

				// Only a fully opaque description counts as open; one that is mid-fade is left
				// alone.
				if (alphaTweenDescription.GetComponent<UIWidget> ().alpha == 1) {
						descriptionWasOpen = true;
						alphaTweenDescription.GetComponent<UIWidget> ().alpha = 0;

				}

				// Hides the share controls during the capture.
				shareController.GetComponent<UIWidget> ().alpha = 0;
		}

		void ScreenshotIsDone (string path)
		{
				shareController.OnScreenshotTakenFromGallery -= ScreenshotIsDone;

				if (descriptionWasOpen == true) {
						descriptionWasOpen = false;
						alphaTweenDescription.GetComponent<UIWidget> ().alpha = 1;
				}

				shareController.GetComponent<UIWidget> ().alpha = 1;
		}

		void HandleTextureOnWasTouched ()
		{
				// Each touch on the texture switches the description between shown and hidden.
				alphaTweenDescription.Toggle ();
		}

		void HandleOrchestratorscreenOrientationObserverOnOrientationHasChanged (ScreenOrientation currentOrientation)
		{
				texture.UpdateTextureScale ();
		}

		// Update is called once per frame
		void Update ()
		{
				// rotate the item towards the master's direction
				float dist = Vector3.Distance (Vector3.zero, this.transform.position);
				if (dist < MIN_DISTANCE_TO_CENTER && dist > -MIN_DISTANCE_TO_CENTER) {

						texture.transform.localRotation = Quaternion.RotateTowards (texture.transform.localRotation, Quaternion.identity, Time.deltaTime * ROTATION_SPEED);


						if (!isCentered) {
								isCentered = true;
								labelTitleThumbnail.GetComponent<TweenAlpha> ().Play (isCentered);


						}
				} else {
						// Example: an item at x=2 turns toward +55 degrees about Y, and one at
						// x=-2 turns toward -55.
						texture.transform.localRotation = Quaternion.RotateTowards (texture.transform.localRotation, Quaternion.Euler (new Vector3 (0, transform.position.x > 0 ? ROTATION_ANGLE : -ROTATION_ANGLE, 0)), Time.deltaTime * ROTATION_SPEED);

						if (isCentered) {
								isCentered = false;
								labelTitleThumbnail.GetComponent<TweenAlpha> ().Play (isCentered);


						}
				}		

				// gallery texture is now displaying an image, so show off the new item
				if (texture != null && texture.isLoaded && !texture.isVisible) {
						// The fade-in runs only if both the item and the gallery have a
						// TweenAlpha; setting isVisible makes it happen once per loaded texture.
						TweenAlpha itemTween = GetComponent<TweenAlpha> ();
						UISprite gallerySprite = gallery.GetComponent<UISprite> ();
						TweenAlpha galleryTween = gallery.GetComponent<TweenAlpha> ();
						if (itemTween != null && galleryTween != null) {
								// Starts the gallery tween from fully transparent.
								galleryTween.value = 0;
								itemTween.PlayForward ();
								gallerySprite.enabled = true;
								galleryTween.PlayForward ();
								texture.isVisible = true;
						}
				}
		}

		public IEnumerator CenterImage (bool _isCentered)
		{

				// Fades the thumbnail title toward the given state, then ends after one frame.
				labelTitleThumbnail.GetComponent<TweenAlpha> ().Play (_isCentered);		
				yield return 0;
		}
}
