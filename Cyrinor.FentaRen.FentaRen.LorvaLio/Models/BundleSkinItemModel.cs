/*
 * Skin item model that pairs the JSON-loaded MaterialName and ObjectName with Unity objects
 * assigned at runtime.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Preferences;
using UnityEngine;
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
  public class BundleSkinItemModel: BundleSkinItemModelGenerated
  {
    /// <summary>
    /// Not part of the JSON: the inherited FromJson and ToJson ignore both of these properties.
    /// </summary>
    public Material MaterialToApply { get; set; }
    public GameObject ObjectToChange { get; set; }

    public BundleSkinItemModel()
    {
    }
    
    public BundleSkinItemModel(JSONObject json) 
      : base(json)
    {
    }
  }//end BundleSkinItemModel
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
