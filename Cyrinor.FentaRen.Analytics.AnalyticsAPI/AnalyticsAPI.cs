/*
 * Concrete client for the analytics service. It inherits the Hit calls from AnalyticsAPIGenerated
 * and supplies the base address through Endpoint, which callers may replace after construction.
 */
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Requests;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Responses;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI
{
    public class AnalyticsAPI : AnalyticsAPIGenerated
    {
        
        private string _endpoint = "https://analytics.service.example/api/v1/Analytics/"; 
        /// <summary>
        /// The setter overwrites the backing field, so a new value replaces the default for every
        /// later call made through this instance.
        /// </summary>
        public override string Endpoint { get { return _endpoint; } set { _endpoint = value; } }
        
        public AnalyticsAPI() : 
                base()
        {
        	
        }
    }
}
