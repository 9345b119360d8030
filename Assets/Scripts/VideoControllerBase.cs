/*
 * Base for video controllers: Initialize, Activate and Deactivate do nothing here, and a subclass
 * calls RaiseVideoHasEnded to notify OnVideoHasEnded listeners.
 */
using UnityEngine;
using Vuforia;

public class VideoControllerBase : MonoBehaviour
{
    public delegate void OnVideoHasEndedEvent();
    public event OnVideoHasEndedEvent OnVideoHasEnded;
    
    public string videoPath;
    
    public void RaiseVideoHasEnded()
    {
        if(OnVideoHasEnded != null)
        {
            OnVideoHasEnded();
        }
    }
    
    public virtual void Initialize(string videoPath)
    {
    }
    
    public virtual void Activate()
    {
    }
    
    public virtual void Deactivate()
    {
    }
}
