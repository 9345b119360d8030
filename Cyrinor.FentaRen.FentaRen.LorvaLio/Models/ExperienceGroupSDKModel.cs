/*
 * Concrete experience group model whose constructors only delegate to its JSON-mapped generated
 * base.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    public class ExperienceGroupSDKModel : ExperienceGroupSDKModelGenerated
    {
        public ExperienceGroupSDKModel() { }


        public ExperienceGroupSDKModel(JSONObject json) : base(json) { }
    }
}
