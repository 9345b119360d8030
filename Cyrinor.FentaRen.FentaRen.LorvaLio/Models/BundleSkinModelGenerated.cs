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
  /// Named skin with its list of items.
  /// </summary>
  [Serializable]
  public abstract class BundleSkinModelGenerated : ModelBase
  {
    
    #region JSON Constants
    
    private const string JSON_NAME = "Name";
    
    private const string JSON_SKIN_ITEM_MATERIAL_NAME = "SkinItemMaterialName";
    
    private const string JSON_SKIN_ITEMS = "SkinItems";
    
    #endregion JSON Constants
    
    private string _Name;
    private string _SkinItemMaterialName;
    /// <summary>
    /// Null when the key is absent; an empty array gives an empty list.
    /// </summary>
    private List<BundleSkinItemModel> _SkinItems;
    public BundleSkinModelGenerated()
    {
    }
    
    public BundleSkinModelGenerated(JSONObject json) 
    {
      FromJson(json);
    }

    /// <summary /// Get/Set Name
    /// Skin name     
    /// </summary
    public virtual string Name 
    {
      get 
      {
        return _Name;
      }
      set
      {
        _Name = value;
      }
    }
    /// <summary /// Get/Set SkinItemMaterialName
    /// Material name to apply the changes. (eg. Child_Shirt or Child_Pants)     
    /// </summary
    public virtual string SkinItemMaterialName 
    {
      get 
      {
        return _SkinItemMaterialName;
      }
      set
      {
        _SkinItemMaterialName = value;
      }
    }
    /// <summary /// Get/Set SkinItems
    /// Skin items information.     
    /// </summary
    public virtual List<BundleSkinItemModel> SkinItems 
    {
      get 
      {
        return _SkinItems;
      }
      set
      {
        _SkinItems = value;
      }
    }

    /// <summary>
    /// Sets this instance field values based on the JSON string
    /// </summary>
    public override void FromJson(JSONObject json)
    {
      // Each field is read only when present, so partial JSON keeps the other values.
      if(JsonHelper.HasField(json, JSON_NAME))
        Name = JsonHelper.GetString(json, JSON_NAME);
      if(JsonHelper.HasField(json, JSON_SKIN_ITEM_MATERIAL_NAME))
        SkinItemMaterialName = JsonHelper.GetString(json, JSON_SKIN_ITEM_MATERIAL_NAME);
      if(JsonHelper.HasField(json, JSON_SKIN_ITEMS))
      {
        JSONObject jsonSkinItemsList = json.GetField(JSON_SKIN_ITEMS);
        // Replaces the list, so items parsed earlier are dropped.
        SkinItems = new List<BundleSkinItemModel>();
          for(int i=0; i < jsonSkinItemsList.list.Count; i++)            SkinItems.Add(new BundleSkinItemModel(jsonSkinItemsList.list[i]));
      }
    }

    /// <summary>
    /// Converts this instance to a JSON object.
    /// </summary>
    public override JSONObject ToJson()
    {
      JSONObject ret = new JSONObject(JSONObject.Type.OBJECT);
      
      if(Name != null) 
        ret.AddField(JSON_NAME, JsonHelper.format(Name));
      if(SkinItemMaterialName != null) 
        ret.AddField(JSON_SKIN_ITEM_MATERIAL_NAME, JsonHelper.format(SkinItemMaterialName));
      if(SkinItems != null) 
      {
        JSONObject jsonList = new JSONObject(JSONObject.Type.ARRAY);
        for(int i=0;i<SkinItems.Count;i++)          jsonList.Add(SkinItems[i].ToJson());
        ret.AddField(JSON_SKIN_ITEMS, jsonList);
      }
      
      return ret;
    }
    
    /// <summary>
    /// Converts a list of models into a JSON string
    /// </summary>
    public static JSONObject ToJsonArray(List<BundleSkinModel> models)
    {
      // A null models list throws; there is no guard here.
      JSONObject ret = new JSONObject(JSONObject.Type.ARRAY);
      for(int i=0;i<models.Count;i++)
        ret.Add(models[i].ToJson());
      
      return ret;
    }

    /// <summary>
    /// Converts a JSON array into a list of model instances
    /// </summary>
    public static List<BundleSkinModel> FromJsonArray(JSONObject array)
    {
      List<BundleSkinModel> ret = new List<BundleSkinModel>();
      // Assumes the input is an array with a non-null list.
      for(int i=0;i<array.list.Count;i++)
        ret.Add(new BundleSkinModel(array.list[i]));
      
      return ret;
    }
  }//end BundleSkinModel
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
