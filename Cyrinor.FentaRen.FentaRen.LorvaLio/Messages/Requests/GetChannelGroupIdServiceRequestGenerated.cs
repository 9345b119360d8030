using ApiBase.Base;
using ApiBase.Preferences;
using ApiBase.Helpers;
using System;
using ApiBase.Messages.Requests;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
{
  [Serializable]
  public abstract class GetChannelGroupIdServiceRequestGenerated : RequestBase
  {
    
    #region JSON Constants
    
    /// <summary>
    /// Wire key; changing it breaks the contract with the service.
    /// </summary>
    private const string JSON_CHANNEL_ID = "ChannelId";
    
    #endregion JSON Constants
    
    /// <summary>
    /// Null unless the caller sets it.
    /// </summary>
    private string _ChannelId;
    public GetChannelGroupIdServiceRequestGenerated()
    {
    }

    /// <summary /// Get/Set ChannelId
    /// Defines the channel to get its active experience group id.     
    /// </summary
    public virtual string ChannelId 
    {
      get 
      {
        return _ChannelId;
      }
      set
      {
        _ChannelId = value;
      }
    }

    /// <summary>
    /// Converts the current instance to JSON
    /// </summary>
    public override JSONObject ToJson()
    {
      JSONObject ret = base.ToJson();
      
      // Always written, even when ChannelId is null, unlike the optional fields in the experiences
      // request.
      ret.AddField(JSON_CHANNEL_ID, JsonHelper.format(ChannelId));
      
      return ret;
    }
  }//end GetChannelGroupIdServiceRequest
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
