/*
 * Declares the analytics service operations on top of ServiceApiBase. Each Hit variant passes the
 * same operation name and request to a different base-class helper: a blocking call that returns
 * the parsed response, an enumerator paired with a callback, or a threaded call object. No state
 * of its own is kept beyond the operation name constant.
 */
using System;
using System.Collections;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Requests;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Responses;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI
{
    public abstract class AnalyticsAPIGenerated : ApiBase.Base.ServiceApiBase
    {
        
        
        #region operation names
        
        /// <summary>
        /// Operation name shared by all three Hit variants, so a change here redirects each of them
        /// at once.
        /// </summary>
        protected const string OPERATION_HIT = "Hit";
		
        #endregion
		
        public AnalyticsAPIGenerated() : 
                base()
        {
            
        }

        public virtual HitServiceResponse Hit( HitServiceRequest req)
        {
            return this.HttpCall<HitServiceResponse>(OPERATION_HIT, req);
        }
        
        /// <summary>
        /// The returned enumerator must be driven by the caller; the response is delivered to
        /// responseCallback rather than returned.
        /// </summary>
        public virtual IEnumerator HitAsync( HitServiceRequest req, Action<HitServiceResponse> responseCallback)
        {
            return this.HttpCallAsync<HitServiceResponse>(OPERATION_HIT, req, responseCallback);
        }
        
        public virtual ThreadedHttpCall<HitServiceResponse> HitThreaded( HitServiceRequest req)
        {
            return this.HttpCallThreaded<HitServiceResponse>(OPERATION_HIT, req);
        }
        
    }
}
