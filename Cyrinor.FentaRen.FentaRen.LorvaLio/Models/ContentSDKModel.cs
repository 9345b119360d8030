/*
 * Concrete content model that adds only constructors over its JSON-mapped generated base.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    public class ContentSDKModel : ContentSDKModelGenerated
    {
        public ContentSDKModel() { }


        public ContentSDKModel(JSONObject json) : base(json) { }
    }
}
