/*
 * Concrete, constructible subclass of the abstract UIConfigurationModelGenerated; both
 * constructors add nothing, and the JSON one hands parsing to the base.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using ApiBase.Helpers;
    
    public class UIConfigurationModel : UIConfigurationModelGenerated
    {
        public UIConfigurationModel() 
        {
            
        }
        
        public UIConfigurationModel(JSONObject json) : base(json) 
        {
            
        }
    }
}
