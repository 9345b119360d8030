/*
 * Request passed to the GetExperiences calls. It inherits the base defaults of 480 by 800 screen
 * size and JSON output that skips null fields.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using ApiBase.Localization;
using ApiBase.Errors;
using ApiBase.Messages.Requests;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
{
  public class GetExperiencesServiceRequest: GetExperiencesServiceRequestGenerated
  {
  }//end GetExperiencesServiceRequest
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
