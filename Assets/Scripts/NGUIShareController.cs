/*
 * Controls the share button. Enable stores the text and whether to attach a screenshot, then fades
 * the button in; Disable clears them and fades it out. When the button is pressed without an
 * image, the text is shared through NREventBus at once. With an image, a coroutine reads the
 * screen at the end of the frame, writes a PNG under persistentDataPath/Share and raises a
 * screenshot event, and a one-shot handler then shares the text with the file path. The gallery
 * path captures only textureFullScreenRect; while takingScreenshot is set, OnGUI draws two logos
 * in its bottom corners so they appear in the capture.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using FentaRen.Events;
using UnityEngine;


public class NGUIShareController : MonoBehaviour
{
    #region DELEGATES

    public delegate void OnScreenshotTakenEvent(string path);

    public delegate void OnScreenshotTakenFromGalleryEvent(string path);

    public delegate void OnTakingScreenShotEvent();

    #endregion

    #region EVENTS

    public event OnScreenshotTakenEvent OnScreenshotTaken;

    public event OnScreenshotTakenFromGalleryEvent OnScreenshotTakenFromGallery;

    public event OnTakingScreenShotEvent OnTakingScreenShot;

    #endregion

    #region COMPONENTS

    public TweenAlpha tweenAlpha;

    #endregion

    #region FIELDS

    /// <summary>
    /// A new value for each capture, so every saved file gets a distinct name.
    /// </summary>
    private Guid screenshotGuid;

    private string shareText;

    private bool shareImage;

    private string shareImagePath;

    private bool shareLocation;

    private double shareLatitude;

    private double shareLongitude;

    /// <summary>
    /// Screen area captured by the gallery path, also used as the GUI group the logos are drawn in;
    /// set through SetScreenshotScreenRect.
    /// </summary>
    public Rect textureFullScreenRect;
    public Texture2D fentaRenLogo;
    public Texture2D clientLogo;

    /// <summary>
    /// Set by the gallery capture and cleared by its handler; OnGUI draws the logos only while it
    /// is true.
    /// </summary>
    public bool takingScreenshot = false;
    public float logosOffset;
    public float logoWidth;
    public float logoHeight;

    /// <summary>
    /// Fractions of the capture rect used by OnGUI for the logo margin and logo box size.
    /// </summary>
    private const float GUI_LOGO_OFFSET = 0.01f;
    private const float GUI_LOGO_WIDTH = 0.3f;
    private const float GUI_LOGO_HEIGHT = 0.15f;

    #endregion

    #region OBJECT LIFE CYCLE

    public void RaiseScreenshotTaken(string path)
    {
        if (OnScreenshotTaken != null)
        {
            OnScreenshotTaken(path);
        }
    }

    public void RaiseScreenshotTakenFromGallery(string path)
    {
        if (OnScreenshotTakenFromGallery != null)
        {
            OnScreenshotTakenFromGallery(path);
        }
    }

    public void RaiseTakingScreenShot()
    {
        if (OnTakingScreenShot != null)
        {
            OnTakingScreenShot();
        }
    }

    #endregion

    #region INIT

    public void Initialize(string text, bool shareImage, bool shareLocation)
    {
        shareText = text;
        this.shareImage = shareImage;
        this.shareLocation = shareLocation;
    }
    #endregion

    #region

    /// <summary>
    /// OnGUI runs before WaitForEndOfFrame resumes the coroutine, so logos drawn here are already
    /// on screen when the pixels are read.
    /// </summary>
    private void OnGUI()
    {
        if (takingScreenshot)
        {
            // The screen's orientation picks the side: a 1920x1080 rect on a landscape screen
            // gives offset 19.2 and a 324x162 logo box, placed at x 19.2 and x 1576.8, both at y
            // 898.8.
            if (Screen.width > Screen.height)
            {
                logosOffset = textureFullScreenRect.width * GUI_LOGO_OFFSET;
                logoWidth = textureFullScreenRect.height * GUI_LOGO_WIDTH;
                logoHeight = textureFullScreenRect.height * GUI_LOGO_HEIGHT;
            }
            else
            {
                logosOffset = textureFullScreenRect.height * GUI_LOGO_OFFSET;
                logoWidth = textureFullScreenRect.width * GUI_LOGO_WIDTH;
                logoHeight = textureFullScreenRect.width * GUI_LOGO_HEIGHT;
            }

            
            GUI.BeginGroup(textureFullScreenRect);
            if (clientLogo != null)
            {
                // ScaleToFit keeps each logo's aspect ratio inside the box; the client logo goes
                // bottom-left and the other bottom-right, using coordinates relative to the group.
                GUI.DrawTexture(new Rect(logosOffset, textureFullScreenRect.height-(logosOffset + logoHeight), logoWidth, logoHeight), clientLogo, ScaleMode.ScaleToFit);
            }
            if (fentaRenLogo != null)
            {
                GUI.DrawTexture(new Rect(textureFullScreenRect.width - (logosOffset + logoWidth), textureFullScreenRect.height - (logosOffset + logoHeight), logoWidth, logoHeight), fentaRenLogo, ScaleMode.ScaleToFit);
            }

            
            GUI.EndGroup();
        }
    }
    #endregion

    #region ENABLE/DISABLE

    public void Enable(string text, bool shareImage, bool shareLocation)
    {
        shareText = text;
        this.shareImage = shareImage;
        this.shareLocation = shareLocation;
        tweenAlpha.PlayForward();
    }

    /// <summary>
    /// Clears all share state, so a press after Disable shares null text unless Enable runs again.
    /// </summary>
    public void Disable()
    {
        shareText = null;
        shareImagePath = null;
        shareLatitude = 0;
        shareLongitude = 0;
        shareImage = false;
        shareLocation = false;
        tweenAlpha.PlayReverse();
    }

    #endregion

    #region UIEVENTS
    public void ShareButtonWasPressed()
    {
        if (shareImage)
        {

            // Removing before adding keeps at most one subscription if the button is pressed again
            // before the capture finishes.
            OnScreenshotTaken -= HandleOnScreenshotTaken;
            OnScreenshotTaken += HandleOnScreenshotTaken;
            StartCoroutine(TakeScreenshot(true));
        }
        else
        {
            NREventBus.Instance.RaiseShare(shareText, null);
        }
    }

    public void ShareButtonWasPressedOnGallery()
    {
        if (shareImage)
        {
            OnScreenshotTakenFromGallery -= this.HandleOnScreenshotTakenFromGallery;
            OnScreenshotTakenFromGallery += this.HandleOnScreenshotTakenFromGallery;
            StartCoroutine(TakeScreenshotFromGallery(true));
        }
        else
        {
            NREventBus.Instance.RaiseShare(shareText, null);
        }
    }

    /// <summary>
    /// One-shot handler: it unsubscribes itself and ends the logo overlay before telling
    /// NGUIOrchestrator the capture is done and sharing the file.
    /// </summary>
    private void HandleOnScreenshotTakenFromGallery(string path)
    {
        this.OnScreenshotTakenFromGallery -= this.HandleOnScreenshotTakenFromGallery;
        takingScreenshot = false;
        NGUIOrchestrator.Instance.ScreenshotIsDone(false, true);
        NREventBus.Instance.RaiseShare(shareText, path);
    }
    /// <summary>
    /// Leaves takingScreenshot alone, because the full-screen path never sets it.
    /// </summary>
    private void HandleOnScreenshotTaken(string path)
    {
        OnScreenshotTaken -= HandleOnScreenshotTaken;
        NGUIOrchestrator.Instance.ScreenshotIsDone(true, false);
        NREventBus.Instance.RaiseShare(shareText, path);
    }

        /// <summary>
        /// Pixels are read only after WaitForEndOfFrame, once the frame after PrepareForScreenshot
        /// has fully rendered. The texture is destroyed right after PNG encoding, so only the file
        /// on disk remains.
        /// </summary>
        private IEnumerator TakeScreenshot(bool withWatermark)
        {
            NGUIOrchestrator.Instance.PrepareForScreenshot(withWatermark);
            var screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            yield return new WaitForEndOfFrame();
            screenshot.ReadPixels(new Rect(0.0f, 0.0f, Screen.width, Screen.height), 0, 0);
            screenshot.Apply();
            var bytes = screenshot.EncodeToPNG();
            Destroy(screenshot);
            // The Share folder is created on first use, and each file is named share-<guid>.png
            // inside it.
            string screenshotPath = Application.persistentDataPath + "/Share/";
            if (!FileSystemHelper.CheckIfDirectoryExists(screenshotPath))
            {
                FileSystemHelper.CreateDirectoryAtPath(screenshotPath);
            }
            this.screenshotGuid = Guid.NewGuid();
            screenshotPath = screenshotPath + "share-" + this.screenshotGuid + ".png";
            File.WriteAllBytes(screenshotPath, bytes);
            this.RaiseScreenshotTaken(screenshotPath);
        }

    /// <summary>
    /// Sets takingScreenshot before the wait so OnGUI draws the logos in the frame that is
    /// captured. The logos are taken from NGUIOrchestrator, fentaRenLogo only when its UI texture
    /// has alpha exactly 1.
    /// </summary>
    private IEnumerator TakeScreenshotFromGallery(bool withWatermark)
    {
        takingScreenshot = true;
        RaiseTakingScreenShot();
        if (NGUIOrchestrator.Instance.fentaRenLogoTexture.alpha == 1)
        {
            fentaRenLogo = (Texture2D)NGUIOrchestrator.Instance.fentaRenLogoTexture.mainTexture;
        }
        if (NGUIOrchestrator.Instance.logoClientTexture != null)
        {
            clientLogo = (Texture2D)NGUIOrchestrator.Instance.logoClientTexture.mainTexture;
        }
        NGUIOrchestrator.Instance.PrepareForScreenshot(false);
        
        // The texture has the rect's size cut down to whole pixels, and ReadPixels copies that
        // rect to the texture's origin.
        var screenshot = new Texture2D((int)textureFullScreenRect.width, (int)textureFullScreenRect.height, TextureFormat.RGB24, false);
        yield return new WaitForEndOfFrame();
        screenshot.ReadPixels(textureFullScreenRect, 0, 0);
        screenshot.Apply();
        var bytes = screenshot.EncodeToPNG();
        Destroy(screenshot);
        string screenshotPath = Application.persistentDataPath + "/Share/";
        if (!FileSystemHelper.CheckIfDirectoryExists(screenshotPath))
        {
            FileSystemHelper.CreateDirectoryAtPath(screenshotPath);
        }
        this.screenshotGuid = Guid.NewGuid();
        screenshotPath = screenshotPath + "share-" + this.screenshotGuid + ".png";
        File.WriteAllBytes(screenshotPath, bytes);
        this.RaiseScreenshotTakenFromGallery(screenshotPath);
    }

    public void SetScreenshotScreenRect(Rect rect)
    {
        this.textureFullScreenRect = rect;
    }
    #endregion
}
