/*
 * Concrete request passed to Hit; all its fields and its serialization come from
 * HitServiceRequestGenerated.
 */
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Requests
{
	public class HitServiceRequest : HitServiceRequestGenerated
	{		
		public HitServiceRequest() : base(){}
	}
}
