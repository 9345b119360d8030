/*
 * Polls the screen size each frame and raises OnOrientationHasChanged when it flips between
 * wider-than-tall and not. Start seeds lastOrientation so no event fires for the initial state.
 */
using UnityEngine;

public class ScreenOrientationObserver : MonoBehaviour
{
    public delegate void OnOrientationHasChangedEvent(ScreenOrientation currentOrientation);
    public event OnOrientationHasChangedEvent OnOrientationHasChanged;
	
	public ScreenOrientation currentOrientation;

    
    private ScreenOrientation lastOrientation;

	public void RaiseOrientationHasChanged(ScreenOrientation currentOrientation)
  {
    if (OnOrientationHasChanged != null)
    {
      OnOrientationHasChanged(currentOrientation);
    }
  }
	
    private void Start()
    {
        lastOrientation = GetScreenOrientation();
		currentOrientation = lastOrientation;
    }

    private void Update()
    {
        currentOrientation = GetScreenOrientation();
        if (currentOrientation != lastOrientation)
        {
            lastOrientation = currentOrientation;
            RaiseOrientationHasChanged(currentOrientation);
        }
    }
    
    /// <summary>
    /// Uses only the screen dimensions: wider than tall gives LandscapeLeft, anything else,
    /// including a square screen, gives Portrait. Unknown is never returned.
    /// </summary>
    private ScreenOrientation GetScreenOrientation()
    {
        ScreenOrientation orientation = ScreenOrientation.Unknown;
        
        if(Screen.width > Screen.height)
        {
            orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            orientation = ScreenOrientation.Portrait;
        }
        
        
        return orientation;
    }
	
	
    
}
