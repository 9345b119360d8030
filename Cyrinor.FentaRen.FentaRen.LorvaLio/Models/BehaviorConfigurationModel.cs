/*
 * Concrete behavior configuration model. Its JSON constructor hands the object to the generated
 * base.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Preferences;
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
  public class BehaviorConfigurationModel: BehaviorConfigurationModelGenerated
  {
        public BehaviorConfigurationModel()
    {
    }
    
        /// <summary>
        /// The base constructor runs FromJson, which sets the flags and the bundle limit.
        /// </summary>
        public BehaviorConfigurationModel(JSONObject json)
      : base(json)
    {
    }
  }//end BehaviorConfigurationModel
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
