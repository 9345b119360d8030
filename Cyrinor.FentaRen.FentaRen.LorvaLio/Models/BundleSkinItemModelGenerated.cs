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
  /// Pairs a material name with the GameObject name that carries it.
  /// </summary>
  [Serializable]
  public abstract class BundleSkinItemModelGenerated : ModelBase
  {
    
    #region JSON Constants
    
    private const string JSON_MATERIAL_NAME = "MaterialName";
    
    private const string JSON_OBJECT_NAME = "ObjectName";
    
    #endregion JSON Constants
    
    /// <summary>
    /// Both names stay null when their keys are missing, and are then left out of ToJson.
    /// </summary>
    private string _MaterialName;
    private string _ObjectName;
    public BundleSkinItemModelGenerated()
    {
    }
    
    public BundleSkinItemModelGenerated(JSONObject json) 
    {
      FromJson(json);
    }

    /// <summary /// Get/Set MaterialName
    /// Material name to be changed     
    /// </summary
    public virtual string MaterialName 
    {
      get 
      {
        return _MaterialName;
      }
      set
      {
        _MaterialName = value;
      }
    }
    /// <summary /// Get/Set ObjectName
    /// Name of the GameObject which has the material where the texture should be applied     
    /// </summary
    public virtual string ObjectName 
    {
      get 
      {
        return _ObjectName;
      }
      set
      {
        _ObjectName = value;
      }
    }

    /// <summary>
    /// Sets this instance field values based on the JSON string
    /// </summary>
    public override void FromJson(JSONObject json)
    {
      // Absent keys keep the current values instead of clearing them.
      if(JsonHelper.HasField(json, JSON_MATERIAL_NAME))
        MaterialName = JsonHelper.GetString(json, JSON_MATERIAL_NAME);
      if(JsonHelper.HasField(json, JSON_OBJECT_NAME))
        ObjectName = JsonHelper.GetString(json, JSON_OBJECT_NAME);
    }

    /// <summary>
    /// Converts this instance to a JSON object.
    /// </summary>
    public override JSONObject ToJson()
    {
      JSONObject ret = new JSONObject(JSONObject.Type.OBJECT);
      
      if(MaterialName != null) 
        ret.AddField(JSON_MATERIAL_NAME, JsonHelper.format(MaterialName));
      if(ObjectName != null) 
        ret.AddField(JSON_OBJECT_NAME, JsonHelper.format(ObjectName));
      
      return ret;
    }
    
    /// <summary>
    /// Converts a list of models into a JSON string
    /// </summary>
    public static JSONObject ToJsonArray(List<BundleSkinItemModel> models)
    {
      // An empty input list gives an empty JSON array.
      JSONObject ret = new JSONObject(JSONObject.Type.ARRAY);
      for(int i=0;i<models.Count;i++)
        ret.Add(models[i].ToJson());
      
      return ret;
    }

    /// <summary>
    /// Converts a JSON array into a list of model instances
    /// </summary>
    public static List<BundleSkinItemModel> FromJsonArray(JSONObject array)
    {
      List<BundleSkinItemModel> ret = new List<BundleSkinItemModel>();
      // Each element becomes the derived model type, so its runtime properties start unset.
      for(int i=0;i<array.list.Count;i++)
        ret.Add(new BundleSkinItemModel(array.list[i]));
      
      return ret;
    }
  }//end BundleSkinItemModel
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
