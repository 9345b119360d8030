/*
 * Concrete channel group id response. The generated base sets ExperienceGroupId only when the JSON
 * has that key, so otherwise it stays null.
 */
using ApiBase.Base;
using ApiBase.Preferences;
using ApiBase.Helpers;
using ApiBase.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
{
  public class GetChannelGroupIdServiceResponse : GetChannelGroupIdServiceResponseGenerated
  {
  }//end GetChannelGroupIdServiceResponse
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
