using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Preferences;
using System.Collections.Generic;
using ApiBase.Authentication;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio{
  public abstract class LorvaLioGenerated: ServiceApiBase {

    /// <summary>
    /// Operation names are passed to the base HTTP helpers and must match the names the remote
    /// service exposes for each call.
    /// </summary>
    protected const string OPERATION_GETEXPERIENCES= "GetExperiences";
    protected const string OPERATION_GETCHANNELGROUP= "GetChannelGroup";

    // GetExperiences

    public virtual GetExperiencesServiceResponse GetExperiences(GetExperiencesServiceRequest req) {
      // Blocking call: returns only once the base class has a parsed response for the
      // GetExperiences operation.
      return HttpCall<GetExperiencesServiceResponse>(OPERATION_GETEXPERIENCES, req);
    }

    /// <summary>
    /// Sends an asynchronous request to the FentaRen API
    /// </summary>
    public virtual System.Collections.IEnumerator GetExperiencesAsync(GetExperiencesServiceRequest req, System.Action<GetExperiencesServiceResponse> responseCallback) {
      // The returned enumerator does nothing until it is iterated, for example by a Unity
      // coroutine; the callback then receives the parsed response.
      return HttpCallAsync<GetExperiencesServiceResponse>(OPERATION_GETEXPERIENCES,req, responseCallback);
    }

    /// <summary>
    /// Sends a threaded (update) request to the FentaRen API
    /// </summary>
    public virtual ThreadedHttpCall<GetExperiencesServiceResponse> GetExperiencesThreaded(GetExperiencesServiceRequest req) {
      // Returns a call object instead of a response, so the caller must poll or wait on it to
      // obtain the result.
      return HttpCallThreaded<GetExperiencesServiceResponse>(OPERATION_GETEXPERIENCES,req);
    }

    // GetChannelGroup

    public virtual GetChannelGroupServiceResponse GetChannelGroup(GetChannelGroupServiceRequest req) {
      // Blocking call for the GetChannelGroup operation, same pattern as GetExperiences.
      return HttpCall<GetChannelGroupServiceResponse>(OPERATION_GETCHANNELGROUP, req);
    }

    /// <summary>
    /// Sends an asynchronous request to the FentaRen API
    /// </summary>
    public virtual System.Collections.IEnumerator GetChannelGroupAsync(GetChannelGroupServiceRequest req, System.Action<GetChannelGroupServiceResponse> responseCallback) {
      // Must be iterated, for example as a coroutine, before the request is sent and the callback
      // runs.
      return HttpCallAsync<GetChannelGroupServiceResponse>(OPERATION_GETCHANNELGROUP,req, responseCallback);
    }

    /// <summary>
    /// Sends a threaded (update) request to the FentaRen API
    /// </summary>
    public virtual ThreadedHttpCall<GetChannelGroupServiceResponse> GetChannelGroupThreaded(GetChannelGroupServiceRequest req) {
      // The caller owns the returned call object and reads the response from it.
      return HttpCallThreaded<GetChannelGroupServiceResponse>(OPERATION_GETCHANNELGROUP,req);
    }
  }
}
