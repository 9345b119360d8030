/*
 * Concrete configuration model; both constructors pass straight to the generated base.
 */
using ApiBase.Base;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
  public class ConfigSDKModel : ConfigSDKModelGenerated
  {
    public ConfigSDKModel() : base() { }
    public ConfigSDKModel(JSONObject json) : base(json) { }
  }
}
