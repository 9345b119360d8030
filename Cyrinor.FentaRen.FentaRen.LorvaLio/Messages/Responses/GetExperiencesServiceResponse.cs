using ApiBase.Base;
using ApiBase.Preferences;
using ApiBase.Helpers;
using ApiBase.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
{
  /// <summary>
  /// Extends the generated response with a persisted flag so images are resized only once.
  /// </summary>
  public class GetExperiencesServiceResponse : GetExperiencesServiceResponseGenerated
  {
    /// <summary>
    /// Extra key written next to the server fields so a cached copy remembers that paths were
    /// already adjusted.
    /// </summary>
    private const string JSON_RESIZED = "ImagesResized";

    public bool Resized { get; set; }

    /// <summary>
    /// Stores whether the received images were already resized
    /// </summary>
    public override JSONObject ToJson()
    {
      // Base output first, so the flag sits beside all the server fields.
      JSONObject ret = base.ToJson();

      ret.AddField(JSON_RESIZED, Resized);

      return ret;
    }

    /// <summary>
    /// Resizes the images received
    /// </summary>
    public override void ParseJson(JSONObject json)
    {
      // Base parsing must run first, because the resize step needs MediaContents to be filled.
      base.ParseJson(json);

      // If the key is absent, Resized keeps its current value, which is false on a fresh instance.
      if (JsonHelper.HasField(json, JSON_RESIZED))
        Resized = JsonHelper.GetBool(json, JSON_RESIZED);

      // Without this check, reparsing stored JSON would adjust paths that had already been
      // adjusted.
      if (!Resized)
      {
        ResizeAllImages();
        // Set even when there were no images, so a serialized copy is not processed again.
        Resized = true;
      }
    }

    /// <summary>
    /// Loops all the Media contents resizing the Images to match the device screen resolution
    /// </summary>
    private void ResizeAllImages()
    {
      // A null or empty list is skipped; only image entries with a non-empty path are rewritten.
      if (MediaContents != null && MediaContents.Count > 0)
        foreach (MediaContentSDKModel aMediaContent in MediaContents)
          if (aMediaContent.MediaContentType == MediaContentType.Image && !string.IsNullOrEmpty(aMediaContent.Path))
            aMediaContent.Path = ApiBase.ApiImagePathHelper.getOptimalImagePath(aMediaContent.Path);
    }

  }//end GetExperiencesServiceResponse
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
