using ApiBase.Base;
using ApiBase.Preferences;
using ApiBase.Helpers;
using System.Collections.Generic;
using System;
using ApiBase.Messages.Requests;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
{
  [Serializable]
  public abstract class GetExperiencesServiceRequestGenerated : RequestBase
  {
    
    #region JSON Constants
    
    /// <summary>
    /// Key strings must match the service field names exactly.
    /// </summary>
    private const string JSON_EXPERIENCE_GROUPS = "ExperienceGroups";
    
    private const string JSON_EXPERIENCE_IDS = "ExperienceIds";
    
    private const string JSON_MARKER_KEY = "MarkerKey";
    
    private const string JSON_S_D_K_VERSION = "SDKVersion";
    
    private const string JSON_SCREEN_WIDTH = "ScreenWidth";
    
    private const string JSON_SCREEN_HEIGHT = "ScreenHeight";
    
    #endregion JSON Constants
    
    /// <summary>
    /// The lists and the marker are null by default and are then left out of the JSON entirely.
    /// </summary>
    private List<long> _ExperienceGroups;
    private List<long> _ExperienceIds;
    private string _MarkerKey;
    /// <summary>
    /// Null by default, so no version is sent unless the caller sets one.
    /// </summary>
    private SDKVersionType? _SDKVersion = null;
    /// <summary>
    /// The screen defaults are 480 by 800 and are always sent unless explicitly set to null;
    /// callers should overwrite them with the real screen size.
    /// </summary>
    private int? _ScreenWidth = 480;
    private int? _ScreenHeight = 800;
    public GetExperiencesServiceRequestGenerated()
    {
    }

    /// <summary /// Get/Set ExperienceGroups
    /// Or get the experiences of the groups     
    /// </summary
    public virtual List<long> ExperienceGroups 
    {
      get 
      {
        return _ExperienceGroups;
      }
      set
      {
        _ExperienceGroups = value;
      }
    }
    /// <summary /// Get/Set ExperienceIds
    /// Or get the specific amount of experiences     
    /// </summary
    public virtual List<long> ExperienceIds 
    {
      get 
      {
        return _ExperienceIds;
      }
      set
      {
        _ExperienceIds = value;
      }
    }
    /// <summary /// Get/Set MarkerKey
    /// Get experiences using the marker
    /// </summary
    public virtual string MarkerKey 
    {
      get 
      {
        return _MarkerKey;
      }
      set
      {
        _MarkerKey = value;
      }
    }
    /// <summary /// Get/Set SDKVersion
    /// SDK version with major version, minor version and revision     
    /// </summary
    public virtual SDKVersionType? SDKVersion 
    {
      get 
      {
        return _SDKVersion;
      }
      set
      {
        _SDKVersion = value;
      }
    }
    /// <summary /// Get/Set ScreenWidth
    /// Width of the device screen     
    /// </summary
    public virtual int? ScreenWidth 
    {
      get 
      {
        return _ScreenWidth;
      }
      set
      {
        _ScreenWidth = value;
      }
    }
    /// <summary /// Get/Set ScreenHeight
    /// Height of the device screen     
    /// </summary
    public virtual int? ScreenHeight 
    {
      get 
      {
        return _ScreenHeight;
      }
      set
      {
        _ScreenHeight = value;
      }
    }

    /// <summary>
    /// Converts the current instance to JSON
    /// </summary>
    public override JSONObject ToJson()
    {
      // Base fields first, then each optional field only when it is non-null.
      JSONObject ret = base.ToJson();
      
      // An empty list that is not null is still sent, which is different from sending nothing.
      if(ExperienceGroups != null)
        ret.AddField(JSON_EXPERIENCE_GROUPS, JsonHelper.format(ExperienceGroups));
      if(ExperienceIds != null)
        ret.AddField(JSON_EXPERIENCE_IDS, JsonHelper.format(ExperienceIds));
      if(MarkerKey != null) 
        ret.AddField(JSON_MARKER_KEY, JsonHelper.format(MarkerKey));
      // Value is safe to read here because of the null check.
      if(SDKVersion != null)
        ret.AddField(JSON_S_D_K_VERSION, JsonHelper.format(SDKVersion.Value));
      // Setting the width to null leaves the key out, so the service decides the width itself.
      if(ScreenWidth != null)
        ret.AddField(JSON_SCREEN_WIDTH, JsonHelper.format(ScreenWidth.Value));
      if(ScreenHeight != null)
        ret.AddField(JSON_SCREEN_HEIGHT, JsonHelper.format(ScreenHeight.Value));
      
      return ret;
    }
  }//end GetExperiencesServiceRequest
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
