/*
 * Concrete response type that Hit returns; its behaviour lives in HitServiceResponseGenerated.
 */
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Responses
{
	public class HitServiceResponse : HitServiceResponseGenerated
	{		
		public HitServiceResponse() : base(){}
	}
}
