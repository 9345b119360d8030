using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Preferences;
using System.Collections.Generic;
using System;
using UnityEngine;
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
  /// <summary>
  /// Bundle loading and UI auto-open settings.
  /// </summary>
  [Serializable]
  public abstract class BehaviorConfigurationModelGenerated : ModelBase
  {
    
    #region JSON Constants
    
    private const string JSON_LOAD_BUNDLES_ON_DEMAND = "LoadBundlesOnDemand";
    
    private const string JSON_MAXIMUM_ALLOWED_BUNDLES = "MaximumAllowedBundles";
    
    private const string JSON_AUTO_OPEN_INFO = "AutoOpenInfo";
    
    private const string JSON_AUTO_OPEN_SKIN_CHOOSER = "AutoOpenSkinChooser";
    
    private const string JSON_AUTO_OPEN_CONTENT_CHOOSER = "AutoOpenContentChooser";
    
    #endregion JSON Constants
    
    /// <summary>
    /// Defaults hold only for instances built without JSON; FromJson overwrites every bool field.
    /// </summary>
    private bool _LoadBundlesOnDemand = true;
    /// <summary>
    /// The default limit is two bundles at once; null means no value is sent.
    /// </summary>
    private int? _MaximumAllowedBundles = 2;
    private bool _AutoOpenInfo = true;
    private bool _AutoOpenSkinChooser = true;
    private bool _AutoOpenContentChooser = true;
    public BehaviorConfigurationModelGenerated()
    {
    }
    
    public BehaviorConfigurationModelGenerated(JSONObject json) 
    {
      FromJson(json);
    }

    /// <summary /// Get/Set LoadBundlesOnDemand
    /// Load and destroy bundles on demand to respect amount limit     
    /// </summary
    public virtual bool LoadBundlesOnDemand 
    {
      get 
      {
        return _LoadBundlesOnDemand;
      }
      set
      {
        _LoadBundlesOnDemand = value;
      }
    }
    /// <summary /// Get/Set MaximumAllowedBundles
    /// The maximum allowed bundles to be loaded at the same time     
    /// </summary
    public virtual int? MaximumAllowedBundles 
    {
      get 
      {
        return _MaximumAllowedBundles;
      }
      set
      {
        _MaximumAllowedBundles = value;
      }
    }
    /// <summary /// Get/Set AutoOpenInfo
    /// Open Info when started experience comes from a channel group?     
    /// </summary
    public virtual bool AutoOpenInfo 
    {
      get 
      {
        return _AutoOpenInfo;
      }
      set
      {
        _AutoOpenInfo = value;
      }
    }
    /// <summary /// Get/Set AutoOpenSkinChooser
    /// Open Skin Chooser when started experience comes from a channel group?     
    /// </summary
    public virtual bool AutoOpenSkinChooser 
    {
      get 
      {
        return _AutoOpenSkinChooser;
      }
      set
      {
        _AutoOpenSkinChooser = value;
      }
    }
    /// <summary /// Get/Set AutoOpenContentChooser
    /// Open Content Chooser when started experience comes from a channel group?     
    /// </summary
    public virtual bool AutoOpenContentChooser 
    {
      get 
      {
        return _AutoOpenContentChooser;
      }
      set
      {
        _AutoOpenContentChooser = value;
      }
    }

    /// <summary>
    /// Sets this instance field values based on the JSON string
    /// </summary>
    public override void FromJson(JSONObject json)
    {
      // Read without a presence check, so a missing key gives whatever GetBool returns, not the
      // true default.
      LoadBundlesOnDemand = JsonHelper.GetBool(json, JSON_LOAD_BUNDLES_ON_DEMAND);
      // Only the limit is optional; when it is absent the current value, 2 by default, is kept.
      if(JsonHelper.HasField(json, JSON_MAXIMUM_ALLOWED_BUNDLES))
        MaximumAllowedBundles = JsonHelper.GetInt(json, JSON_MAXIMUM_ALLOWED_BUNDLES);
      AutoOpenInfo = JsonHelper.GetBool(json, JSON_AUTO_OPEN_INFO);
      AutoOpenSkinChooser = JsonHelper.GetBool(json, JSON_AUTO_OPEN_SKIN_CHOOSER);
      AutoOpenContentChooser = JsonHelper.GetBool(json, JSON_AUTO_OPEN_CONTENT_CHOOSER);
    }

    /// <summary>
    /// Converts this instance to a JSON object.
    /// </summary>
    public override JSONObject ToJson()
    {
      JSONObject ret = new JSONObject(JSONObject.Type.OBJECT);
      
      // Bools are always written, so a round trip keeps every flag.
      ret.AddField(JSON_LOAD_BUNDLES_ON_DEMAND, JsonHelper.format(LoadBundlesOnDemand));
      if(MaximumAllowedBundles != null)
        ret.AddField(JSON_MAXIMUM_ALLOWED_BUNDLES, JsonHelper.format(MaximumAllowedBundles.Value));
      ret.AddField(JSON_AUTO_OPEN_INFO, JsonHelper.format(AutoOpenInfo));
      ret.AddField(JSON_AUTO_OPEN_SKIN_CHOOSER, JsonHelper.format(AutoOpenSkinChooser));
      ret.AddField(JSON_AUTO_OPEN_CONTENT_CHOOSER, JsonHelper.format(AutoOpenContentChooser));
      
      return ret;
    }
    
    /// <summary>
    /// Converts a list of models into a JSON string
    /// </summary>
    public static JSONObject ToJsonArray(List<BehaviorConfigurationModel> models)
    {
      JSONObject ret = new JSONObject(JSONObject.Type.ARRAY);
      for(int i=0;i<models.Count;i++)
        ret.Add(models[i].ToJson());
      
      return ret;
    }

    /// <summary>
    /// Converts a JSON array into a list of model instances
    /// </summary>
    public static List<BehaviorConfigurationModel> FromJsonArray(JSONObject array)
    {
      List<BehaviorConfigurationModel> ret = new List<BehaviorConfigurationModel>();
      // A null array or a null list inside it would throw here.
      for(int i=0;i<array.list.Count;i++)
        ret.Add(new BehaviorConfigurationModel(array.list[i]));
      
      return ret;
    }
  }//end BehaviorConfigurationModel
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
