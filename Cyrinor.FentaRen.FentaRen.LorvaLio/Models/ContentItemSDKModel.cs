/*
 * Concrete content item model forwarding both constructors to the generated base.
 */
using ApiBase.Base;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
  public class ContentItemSDKModel : ContentItemSDKModelGenerated
  {
    public ContentItemSDKModel() : base() { }
    public ContentItemSDKModel(JSONObject json) : base(json) { }
  }
}
