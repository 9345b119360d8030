/*
 * Concrete, constructible subclass of the abstract UserDefinedMarkerSDKModelGenerated; its two
 * constructors add nothing, and the JSON one hands parsing to the base.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using ApiBase.Helpers;
    
    public class UserDefinedMarkerSDKModel : UserDefinedMarkerSDKModelGenerated
    {
        public UserDefinedMarkerSDKModel() 
        {
            
        }
        
        public UserDefinedMarkerSDKModel(JSONObject json) : base(json) 
        {
            
        }
    }
}
