/*
 * Concrete device configuration model whose constructors only delegate to the JSON-mapped
 * generated base.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    public class DeviceConfigurationModel : DeviceConfigurationModelGenerated
    {
        public DeviceConfigurationModel() { }


        public DeviceConfigurationModel(JSONObject json) : base(json) { }
    }
}
