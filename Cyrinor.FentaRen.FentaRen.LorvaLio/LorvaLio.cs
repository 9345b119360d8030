using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Preferences;
using ApiBase.Authentication;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio
{
  /// <summary>
  /// Concrete client: the only thing it adds to the operation base is the endpoint.
  /// </summary>
  public class LorvaLio : LorvaLioGenerated
  {
    /// <summary /// Get/Set EndPoint for this API
    /// Gets the http endpoint constant for remote service.
    	/// </summary
    public override  string  Endpoint
    {
      get{
        return _endpoint; 
      }
      set {
        // No validation here; the value is used as given by the base class when it builds request
        // addresses.
        _endpoint = value;
      }
    }
    
    /// <summary>
    /// Default endpoint; it ends with a slash, presumably so operation names can be appended
    /// directly.
    /// </summary>
    private string _endpoint="https://api.experiences.example/api/v1/FentaRen/";
  }//end LorvaLio
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio
