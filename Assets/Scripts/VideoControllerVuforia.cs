/*
 * Plays a video through the VideoPlaybackBehaviour on the same object and reports when it stops.
 * Initialize sets the path and autoplay, Activate starts the Play coroutine, and Update then polls
 * the player's status each frame until playback ends.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class VideoControllerVuforia : VideoControllerBase
{
    private VideoPlaybackBehaviour video;
    private VideoPlayerHelper.MediaState currentState;
    private bool videoIsPlaying;

    public override void Initialize(string videoPath)
    {
        base.Initialize (videoPath); 

        // Requires a VideoPlaybackBehaviour on this object, or the next line throws.
        video = GetComponent<VideoPlaybackBehaviour>();
        
        video.m_autoPlay = true;
        video.m_path = videoPath;
    }

    public override void Activate()
    {
        base.Activate();
        
        StartCoroutine("Play");
    }
    
    public override void Deactivate ()
    {        
        base.Deactivate ();
    }
   
   
    private IEnumerator Play()
    {
        if(!videoIsPlaying)
        {    
            // Waits frame by frame until the player exists.
            while (video.VideoPlayer == null)
            {
                yield return 0;
            }

            VideoPlayerHelper.MediaState state = video.VideoPlayer.GetStatus();

            // Paused, ready or stopped videos resume from the current position, and a not-ready
            // one starts at 0. Other states start nothing but still set the flag, so Update
            // watches them.
            if (state == VideoPlayerHelper.MediaState.PAUSED || state == VideoPlayerHelper.MediaState.READY || state == VideoPlayerHelper.MediaState.STOPPED)
            {
                video.VideoPlayer.Play(true, video.VideoPlayer.GetCurrentPosition());
            }
            else if(state == VideoPlayerHelper.MediaState.NOT_READY)
            {
                video.VideoPlayer.Play(true, 0);
            }
            
            videoIsPlaying = true;
        }
    }
    
    private void Update()
    {
        if(videoIsPlaying)
        {
            DebugHelper.Log(video.VideoPlayer.GetStatus().ToString());
            if(video.VideoPlayer.GetStatus() == VideoPlayerHelper.MediaState.ERROR || video.VideoPlayer.GetStatus() == VideoPlayerHelper.MediaState.STOPPED || video.VideoPlayer.GetStatus() == VideoPlayerHelper.MediaState.READY || video.VideoPlayer.GetStatus() == VideoPlayerHelper.MediaState.NOT_READY )
            {
                // The flag is cleared before raising, so the event fires once per playback and a
                // listener may call Activate again.
                videoIsPlaying = false;
              RaiseVideoHasEnded();
            }
        }
    }


}
