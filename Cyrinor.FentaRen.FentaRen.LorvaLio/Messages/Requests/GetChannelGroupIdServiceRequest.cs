/*
 * Concrete request for a channel group id. It adds nothing, so its ChannelId and its JSON output
 * come entirely from the generated base.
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
  public class GetChannelGroupIdServiceRequest: GetChannelGroupIdServiceRequestGenerated
  {
  }//end GetChannelGroupIdServiceRequest
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
