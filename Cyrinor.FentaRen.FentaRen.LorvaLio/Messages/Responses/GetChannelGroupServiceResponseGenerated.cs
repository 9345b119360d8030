using ApiBase.Base;
using ApiBase.Messages.Responses;
using ApiBase.Helpers;
using System;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
{
  /// <summary>
  /// Response holding one channel model.
  /// </summary>
  [Serializable]
  public abstract class GetChannelGroupServiceResponseGenerated : ResponseBase
  {
    
    #region JSON Constants
    
    private const string JSON_CHANNEL = "Channel";
    
    #endregion JSON Constants
    
    /// <summary>
    /// Null unless the response contains a Channel field.
    /// </summary>
    private GroupChannelInfoSDKModel _Channel;
    public GetChannelGroupServiceResponseGenerated()
    {
    }

    /// <summary /// Get/Set Channel
    /// Channel group model with the channel information.     
    /// </summary
    public virtual GroupChannelInfoSDKModel Channel 
    {
      get 
      {
        return _Channel;
      }
      set
      {
        _Channel = value;
      }
    }

    /// <summary>
    /// Converts the current instance to JSON
    /// </summary>
    public override JSONObject ToJson()
    {
      // Built from a fresh object, so base response fields are not written.
      JSONObject ret = new JSONObject(JSONObject.Type.OBJECT);
      
      if(Channel != null) 
        ret.AddField(JSON_CHANNEL, Channel.ToJson());
      
      return ret;
    }

    /// <summary>
    /// Parses the JSON and sets the field values of this instance
    /// </summary>
    public override void ParseJson(JSONObject json)
    {
      // The nested JSON is handed to the model constructor; an absent key leaves the previous
      // value.
      if(JsonHelper.HasField(json, JSON_CHANNEL))
        Channel = new GroupChannelInfoSDKModel(json.GetField(JSON_CHANNEL));
    }
  }//end GetChannelGroupServiceResponse
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
