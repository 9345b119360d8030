// Stand-in for the Vuforia video playback sample (VideoPlaybackBehaviour, VideoPlayerHelper). The
// stand-in player does not decode: a video file (a path or a file:// URL) that exists plays for a
// fixed two seconds of game time, then reaches its end and is rewound (STOPPED); a missing file is
// an ERROR.
using UnityEngine;

public class VideoPlayerHelper
{
    public enum MediaState { REACHED_END, PAUSED, STOPPED, PLAYING, READY, NOT_READY, ERROR, PLAYING_FULLSCREEN }

    internal const float PlayLength = 2f;

    private MediaState state = MediaState.NOT_READY;
    private float position;

    internal void Open(string filename)
    {
        if (filename.StartsWith("file://", System.StringComparison.OrdinalIgnoreCase))
            filename = filename.Substring(7);
        state = System.IO.File.Exists(filename) ? MediaState.READY : MediaState.ERROR;
        position = 0f;
    }

    public MediaState GetStatus()
    {
        return state;
    }

    public float GetCurrentPosition()
    {
        return position;
    }

    public bool Play(bool fullScreen, float seekPosition)
    {
        if (state == MediaState.ERROR || state == MediaState.NOT_READY)
            return false;
        if (seekPosition >= 0f)
            position = Mathf.Min(seekPosition, PlayLength);
        state = fullScreen ? MediaState.PLAYING_FULLSCREEN : MediaState.PLAYING;
        return true;
    }

    public bool Stop()
    {
        if (state == MediaState.ERROR || state == MediaState.NOT_READY)
            return false;
        state = MediaState.STOPPED;
        position = 0f;
        return true;
    }

    internal MediaState Advance(float deltaTime)
    {
        if (state == MediaState.PLAYING || state == MediaState.PLAYING_FULLSCREEN)
        {
            position += deltaTime;
            if (position >= PlayLength)
            {
                position = PlayLength;
                state = MediaState.REACHED_END;
            }
        }
        return state;
    }
}

/// <summary>Opens m_path once it is set and advances the player every frame; at the end it rewinds.</summary>
public class VideoPlaybackBehaviour : MonoBehaviour
{
    public string m_path = "";
    public bool m_autoPlay;

    public VideoPlayerHelper VideoPlayer { get; private set; }

    void Update()
    {
        if (VideoPlayer == null)
        {
            if (string.IsNullOrEmpty(m_path))
                return;
            var player = new VideoPlayerHelper();
            player.Open(m_path);
            VideoPlayer = player;
        }
        else if (VideoPlayer.Advance(Time.deltaTime) == VideoPlayerHelper.MediaState.REACHED_END)
            VideoPlayer.Stop();
    }
}
