/*
 * Loads an image file into a UI texture and crops its UVs so the thumbnail fills the widget's
 * initial size without stretching. It animates between that thumbnail and a full-screen size
 * fitted inside galleryContainer. ScaleTexture and ScaleBackToThumbnail drive the tweens in
 * DoScale, raising OnItemIsGoingToScale before scaling and OnScaleIsDone when the UV tween ends. A
 * tap on an item already in full screen raises OnTextureWasTouched instead. Initialize must run
 * after Awake, since it reads the widget's size.
 */
using UnityEngine;
using System.IO;

public class GalleryTextureComponent : MonoBehaviour
{ 
    public delegate void OnScaleIsDoneEvent(bool fullScreen);
    public event OnScaleIsDoneEvent OnScaleIsDone;
    
    public delegate void OnItemIsGoingToScaleEvent(bool toFullScreen);
    public event OnItemIsGoingToScaleEvent OnItemIsGoingToScale;
    
    public delegate void OnTextureWasTouchedEvent();
    public event OnTextureWasTouchedEvent OnTextureWasTouched;
    
    private enum TextureType {
        Horizontal, Vertical, Square
    }

    private TextureType textureType;
    
	public UIWidget galleryContainer; 
	public float scaleSpeed;
	public UITexture texture;
	public int initialWidth;
    public int initialHeight;
    public float imageRatio;
    public Rect uvRect;
    public bool inFullScreen;
    public bool isCentered;
    public string imagePath;
    public float fullScreenHeight;
    public float fullScreenWidth;
    public bool isLoaded;
    public bool isVisible;

	private BackgroundWorker _backgroundWorker;
	private Texture2D newTexture;
	
	public void RaiseScaleIsDone (bool fullScreen)
	{
		if (OnScaleIsDone != null)
		{
			OnScaleIsDone (fullScreen);
		}
	}
	
	public void RaiseItemIsGoingToScale(bool toFullScreen)
	{
		if(OnItemIsGoingToScale != null)
		{
			OnItemIsGoingToScale(toFullScreen);
		}    
	}
	
	public void RaiseTextureWasTouched()
	{
		if(OnTextureWasTouched != null)
		{
			OnTextureWasTouched();
		}  
	}
	
	
	
    private void Awake()
    {
        texture = GetComponent<UITexture>();
    }
    
    public virtual void Initialize(string imagePath)
    {
		// The widget's current size is recorded before loading and becomes the size
		// ScaleToThumbnail tweens back to.
		initialWidth = texture.width;
        initialHeight = texture.height;
		
		newTexture = new Texture2D(1, 1, TextureFormat.PVRTC_RGB2, false);
		
		this.imagePath = imagePath;
		
		DebugHelper.Log("START " + System.Threading.Thread.CurrentThread.Name);
		
		LoadTexture();
    }
    
    private bool isvisibletexture()
    {

		// Visible means within a fixed distance of the world origin: 1.4 units when
		// Screen.orientation is Unknown, 2.1 otherwise.
		float distance = Vector3.Distance(Vector3.zero, texture.transform.position);
		
		float H_minVisibleDistance = 1.4f;
		float H_maxVisibleDistance = 2.1f;
		
		if (Screen.orientation == ScreenOrientation.Unknown) {
			return (distance <= H_minVisibleDistance && distance > -H_minVisibleDistance);
		} else {
			return (distance <= H_maxVisibleDistance && distance > -H_maxVisibleDistance);
		}
    }
    
    private void LoadTexture()
	{ 
		// Drops the first 7 characters of the path, so imagePath must be at least 7 characters
		// long or Remove throws.
		string pathCleaned = imagePath.Remove (0, 7); // this takes also "file://"
		DebugHelper.Log(pathCleaned);
		
		if (System.IO.File.Exists(pathCleaned) && !string.IsNullOrEmpty(pathCleaned))
        {
			byte[] fileData = File.ReadAllBytes(pathCleaned);
			newTexture.LoadImage(fileData); //..this will auto-resize the texture dimensions.
			
			newTexture.filterMode = FilterMode.Bilinear;
			texture.mainTexture = newTexture; 
			 
			// Width over height, e.g. 1024x768 gives 1.333; it stays 0 when the file is missing,
			// which keeps ScaleTexture from scaling.
			imageRatio = (float)texture.mainTexture.width / (float)texture.mainTexture.height;
			
			AdjustTextureUVs();
			DebugHelper.Log("Gallery Item was loaded with url: " + pathCleaned);
		}
		else
		{
			DebugHelper.Log("The image doesn't exist");
		}
		
		// Set even when the file was missing, so it marks the attempt finished rather than a
		// texture present.
		isLoaded = true;
	}

    /// <summary>
    /// Crops the longer axis so the image keeps its proportions inside the initial widget size.
    /// Example: a 200x200 widget and a 400x200 image give newWidth 400, uvWidth 0.5 and offsetX
    /// 0.25, showing the middle half. A square image keeps the full 0..1 rect, which is stored in
    /// uvRect for ScaleToThumbnail.
    /// </summary>
    private void AdjustTextureUVs()
    {
        float uvWidth = 1;
        float uvHeight = 1;
        
        float offsetX = 0;
        float offsetY = 0;

        if (texture.mainTexture.width > texture.mainTexture.height) // horizontal image
        { 
            textureType = TextureType.Horizontal;
			
			float newWidth = (float)initialHeight * texture.mainTexture.width/texture.mainTexture.height;
			uvWidth = (initialWidth/newWidth);
			
			offsetX = (1 - uvWidth) / 2;

        }
        else if (texture.mainTexture.width < texture.mainTexture.height) // vertical image
        {
            textureType = TextureType.Vertical;

			float newHeight = (float)initialWidth * texture.mainTexture.height/texture.mainTexture.width;
			uvHeight = initialHeight/newHeight;
			
			offsetY = (1 - uvHeight) / 2;
        }
        else
        {
            // do nothing
            // it's a square image
        }
        
        uvRect = new Rect (offsetX, offsetY, uvWidth, uvHeight);
        texture.uvRect = uvRect;
    }
    
	
    
    private void ScaleToFullScreen()
    {
        inFullScreen = true;

        
        // Refreshes the container's anchors first so its width and height match the current
        // layout.
        galleryContainer.UpdateAnchors();
        
        // Fits the image inside the container at imageRatio. Example: a 1000x500 container and
        // ratio 1.5 give height 666.7 and width 750. The height overflows, so it becomes 750/1.5 =
        // 500, giving 750x500.
        fullScreenHeight = galleryContainer.width / imageRatio;
        fullScreenWidth = galleryContainer.height * imageRatio;

        if(fullScreenHeight > galleryContainer.height)
        {
			fullScreenHeight = fullScreenWidth / imageRatio;

        }
        else
        {
			fullScreenWidth = fullScreenHeight * imageRatio;
        }
        
		// Depth 5 draws the enlarged item above the thumbnails; ScaleToThumbnail returns it to
		// depth 1.
		texture.depth = 5;
        // Full screen shows the whole image, so the UV rect goes to 0,0,1,1.
        DoScale(fullScreenWidth, fullScreenHeight, 0,0,1,1);
    }
    
    private void ScaleToThumbnail()
    {
        inFullScreen = false;
		texture.depth = 1;
        DoScale(initialWidth, initialHeight, uvRect.x, uvRect.y, uvRect.width,uvRect.height);
    }
    
    private void DoScale(float width, float height, float offsetX, float offsetY, float uvWidth, float uvHeight)
    {
        // Tweens start from the current size, so a scale begun mid-animation continues from where
        // it is.
        LeanTween.value(gameObject, UpdateTextureWidth, (float)texture.width, width, scaleSpeed);
        LeanTween.value(gameObject, UpdateTextureHeight, (float)texture.height, height, scaleSpeed);

        // Only the cropped axis gets a UV tween, packed as offset in x and size in y. ScaleIsDone
        // is attached to that tween, so square images raise no OnScaleIsDone.
        if (textureType == TextureType.Horizontal)
        {
            LeanTween.value(gameObject, UpdateTextureUVRectHorz, new Vector3(texture.uvRect.x, texture.uvRect.width, 0), new Vector3(offsetX, uvWidth, 0), scaleSpeed).setOnComplete(ScaleIsDone);
        }
        else if(textureType == TextureType.Vertical)
        {
			LeanTween.value(gameObject, UpdateTextureUVRectVert, new Vector3(texture.uvRect.y, texture.uvRect.height, 0), new Vector3(offsetY, uvHeight, 0), scaleSpeed).setOnComplete(ScaleIsDone);
        }
        else
        {
            // doing nothing
        }
    }
    
    private void ScaleIsDone()
    {
        RaiseScaleIsDone(inFullScreen);
    }

    /// <summary>
    /// A tap only scales the centered item; when already full screen it raises the touch event
    /// instead. Scaling also requires an unrotated item whose image was loaded.
    /// </summary>
    public void ScaleTexture()
    {
        if(isCentered)
        {
            if(inFullScreen)
            {
                RaiseTextureWasTouched();
            }
            else if(transform.localRotation == Quaternion.identity && imageRatio > 0)
            {  
                // inFullScreen is false in this branch, so listeners are told the item is going to
                // full screen.
                RaiseItemIsGoingToScale(!inFullScreen);
                ScaleToFullScreen();
            }
        }
    }
    
    public void UpdateTextureScale()
	{
		// Refits only an item already in full screen, recomputing its size from the container's
		// current dimensions.
		if(inFullScreen)
		{
			ScaleToFullScreen();
		}
	}    
    
    public void ScaleBackToThumbnail()
    {
        // Raises the event with false whatever the current state, then restores the initial size,
        // depth 1 and the crop saved by AdjustTextureUVs.
        RaiseItemIsGoingToScale(false);
        ScaleToThumbnail();
    }
    
    /// <summary>
    /// Returns the full-screen image's rect in screen pixels, filling the screen's shorter side and
    /// centering along the longer one. Example: a 1920x1080 screen and a 750x500 image give height
    /// 1080, width 1620 and x 150. Meaningful only after ScaleToFullScreen has set the full-screen
    /// sizes.
    /// </summary>
    public Rect GetTextureFullScreenRect()
    {
        float x = 0;
        float y = 0;
        float width = fullScreenWidth;
        float height = fullScreenHeight;
        
        if(Screen.width > Screen.height)
        {
           height = Screen.height;
           width = (fullScreenWidth * Screen.height) / fullScreenHeight;
           x = (Screen.width - width)/2;
            
        }
        else
        {
            width = Screen.width;
           height = (Screen.width * fullScreenHeight) / fullScreenWidth;
           y = (Screen.height - height)/2;
        }
        
        
        return new Rect(x, y, width, height);
    }
    
    private void UpdateTextureWidth (float val)
    {
        // Tween values are truncated to whole pixels.
        texture.width = (int)val;  
    }

    private void UpdateTextureHeight (float val)
    {
        texture.height = (int)val;
    }

    private void UpdateTextureUVRectHorz (Vector3 vector)
    {
        texture.uvRect = new Rect (vector.x, texture.uvRect.y, vector.y, texture.uvRect.height);
    }

    private void UpdateTextureUVRectVert (Vector3 vector)
    {
        texture.uvRect = new Rect(texture.uvRect.x, vector.x, texture.uvRect.width, vector.y);
    }
	
}
