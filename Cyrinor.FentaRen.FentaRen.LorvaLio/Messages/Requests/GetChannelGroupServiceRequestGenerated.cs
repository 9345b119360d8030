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
  public abstract class GetChannelGroupServiceRequestGenerated : RequestBase
  {
    
    #region JSON Constants
    
    private const string JSON_CHANNEL_ID = "ChannelId";
    
    #endregion JSON Constants
    
    /// <summary>
    /// Null unless the caller sets it.
    /// </summary>
    private string _ChannelId;
    public GetChannelGroupServiceRequestGenerated()
    {
    }

    /// <summary /// Get/Set ChannelId
    /// The channel id to get the info     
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
      
      // Always sent; a null ChannelId is passed to the format helper as it stands.
      ret.AddField(JSON_CHANNEL_ID, JsonHelper.format(ChannelId));
      
      return ret;
    }
  }//end GetChannelGroupServiceRequest
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests
