/*
 * Sizes and positions a legacy GUITexture every frame from the current screen size, keeping it
 * centered on a viewport anchor, and fades its alpha toward a target when FadeIn or
 * FadeOutAndDestroy asks. Start applies initialColorAlpha and subscribes Unload to the event bus
 * dispose event, which OnDisable removes.
 */
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.Common;

public class GUITextureController : MonoBehaviour
{
	public enum GUITextureAlignMode
	{
		ScreenBottom,
		ScreenCenter
	}
	
	public enum GUITextureScaleMode
	{
		ScaleToFill,
		ScaleToFit
	}
	
	//Required
	public float initialColorAlpha;
	public GUITextureAlignMode alignMode;
	public GUITextureScaleMode scaleMode;
	
	//Optional
	public float fadeSpeed = 0.2f;
	/// <summary>
	/// Fractions of screen width and height, so 0.5 means half the screen.
	/// </summary>
	public Vector2 textureSizeInScreenPercent = new Vector2();
	public Vector3 alignmentOffset = new Vector2();
	
	//Local
	private float textureSizeRatio;
	private float textureWidth;
	private float textureHeight;
	
	private float targetColorAlpha;
	private bool doFade = false;
	private bool destroyOnDone = false;
	
	void Awake()
	{
		textureSizeRatio = (float)guiTexture.texture.width / guiTexture.texture.height;
	}
	
	void Start()
	{
		NREventBus.Instance.OnNRDispose += Unload;
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, initialColorAlpha);
		AdaptGUITexture();
	}
	
	/// <summary>
	/// The fade starts from initialColorAlpha, which Start sets once.
	/// </summary>
	void Update()
	{
		if(doFade)
		{
			// MoveTowards changes alpha by at most fadeSpeed per second, so at 0.2 a fade from 0
			// to 1 takes five seconds; it lands exactly on the target, which lets the equality
			// test below end the fade.
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 
				                         Mathf.MoveTowards(guiTexture.color.a, targetColorAlpha, Time.deltaTime * fadeSpeed));
			
			if(guiTexture.color.a == targetColorAlpha)
			{
				if(destroyOnDone)
				{
					Destroy(gameObject);
				}
				else
				{
					doFade = false;
				}
			}
		}
		
		AdaptGUITexture();
	}

	void OnDisable()
	{
		NREventBus.Instance.OnNRDispose -= Unload;
	}
	
	public void SetColor(Color color)
	{
		guiTexture.color = new Color(color.r, color.g, color.b, guiTexture.color.a);
	}
	
	public void FadeIn()
	{
		targetColorAlpha = 1;
		doFade = true;
	}
	
	public void FadeOutAndDestroy()
	{
		// Overwrites fadeSpeed for good, so a fade-out from 1 takes two seconds.
		fadeSpeed = 0.5f;
		targetColorAlpha = 0;
		destroyOnDone = true;
		doFade = true;
	}
	
	private void AdaptGUITexture()
	{
		switch(scaleMode)
		{
			case GUITextureScaleMode.ScaleToFill:
				textureWidth = textureSizeInScreenPercent.x * Screen.width;
				textureHeight = textureSizeInScreenPercent.y * Screen.height;
				break;
			case GUITextureScaleMode.ScaleToFit:
				textureWidth = textureSizeInScreenPercent.x * Screen.width;
				// ScaleToFit keeps the aspect ratio: on a 1000x500 screen with fractions (0.5,
				// 0.5) and ratio 1, width 500 gives height 500, which exceeds 250, so both shrink
				// to 250.
				textureHeight = textureWidth / textureSizeRatio;
				if(textureHeight > textureSizeInScreenPercent.y * Screen.height)
				{
					textureHeight = textureSizeInScreenPercent.y * Screen.height;
					textureWidth = textureHeight * textureSizeRatio;
				}
				break;
		}
		
		// A negative half-size offset centers the drawn rectangle on transform.position.
		guiTexture.pixelInset = new Rect(-textureWidth/2, -textureHeight/2, textureWidth, textureHeight);
		
		switch(alignMode)
		{
			case GUITextureAlignMode.ScreenBottom:
				// Positions are in viewport units, so x 0.5 is the horizontal middle;
				// alignmentOffset shifts from there.
				transform.position = new Vector3(0.5f, 0.0f, 0.0f) + alignmentOffset;
				break;
			case GUITextureAlignMode.ScreenCenter:
				transform.position = new Vector3(0.5f, 0.5f, 0.0f) + alignmentOffset;
				break;
		}
	}

	private void Unload()
	{
		if(gameObject != null){
			Destroy(gameObject);
		}
	}

}
