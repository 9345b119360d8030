/*
 * Response for Hit with no fields of its own: parsing reads nothing and serializing yields an
 * empty object.
 */
using System;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Responses
{
    [Serializable]
	public abstract class HitServiceResponseGenerated : ApiBase.Base.ResponseBase
	{		
		public HitServiceResponseGenerated()
            :base()
		{                
		}
        /// <summary>
        /// Builds a fresh object without calling base.ToJson, so nothing the base class might add
        /// appears in the output.
        /// </summary>
        public override JSONObject ToJson()
        {
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			return json;
        }
		
		/// <summary>
		/// Any body the service returns is ignored here, so no value reaches this object from the
		/// response.
		/// </summary>
		public override void ParseJson(JSONObject json)
		{
		}
	}		
}
