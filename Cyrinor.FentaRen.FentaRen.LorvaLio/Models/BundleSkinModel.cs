/*
 * Skin model that adds a runtime Texture2D to the JSON-backed fields of its base.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Preferences;
using UnityEngine;
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
  public class BundleSkinModel: BundleSkinModelGenerated
  {
    /// <summary>
    /// The inherited FromJson and ToJson skip this property, so it stays null after loading until
    /// code sets it.
    /// </summary>
    public Texture2D TextureUI { get; set; }

    public BundleSkinModel()
    {
    }
    
    public BundleSkinModel(JSONObject json) 
      : base(json)
    {
    }

  }//end BundleSkinModel
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
