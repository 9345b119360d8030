/*
 * Concrete, constructible subclass of the abstract TransformationSDKModelGenerated; both
 * constructors add nothing, and the JSON one hands parsing to the base.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using ApiBase.Helpers;
    
    public class TransformationSDKModel : TransformationSDKModelGenerated
    {
        public TransformationSDKModel() 
        {
            
        }
        
        public TransformationSDKModel(JSONObject json) : base(json) 
        {
            
        }
    }
}
