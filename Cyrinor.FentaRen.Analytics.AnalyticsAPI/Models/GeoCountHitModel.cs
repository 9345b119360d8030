/*
 * Concrete model type that the array helpers create from JSON through the JSON constructor.
 */
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models
{    
	public class GeoCountHitModel : GeoCountHitModelGenerated
	{		
			public GeoCountHitModel() : base(){}
			public GeoCountHitModel(JSONObject json) : base(json) {}
	}
}
