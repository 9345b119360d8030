using ApiBase.Base;
using ApiBase.Messages.Responses;
using ApiBase.Helpers;
using System;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
{
  /// <summary>
  /// Response with one optional id.
  /// </summary>
  [Serializable]
  public abstract class GetChannelGroupIdServiceResponseGenerated : ResponseBase
  {
    
    #region JSON Constants
    
    private const string JSON_EXPERIENCE_GROUP_ID = "ExperienceGroupId";
    
    #endregion JSON Constants
    
    /// <summary>
    /// Null stands for "no group"; it stays null when the key is absent.
    /// </summary>
    private long? _ExperienceGroupId = null;
    public GetChannelGroupIdServiceResponseGenerated()
    {
    }

    /// <summary /// Get/Set ExperienceGroupId
    /// Experience group id, or null if there is no experience group.     
    /// </summary
    public virtual long? ExperienceGroupId 
    {
      get 
      {
        return _ExperienceGroupId;
      }
      set
      {
        _ExperienceGroupId = value;
      }
    }

    /// <summary>
    /// Converts the current instance to JSON
    /// </summary>
    public override JSONObject ToJson()
    {
      // Starts from an empty object, not base.ToJson, so base response fields are not included.
      JSONObject ret = new JSONObject(JSONObject.Type.OBJECT);
      
      // A missing group id is left out, not written as null.
      if(ExperienceGroupId != null)
        ret.AddField(JSON_EXPERIENCE_GROUP_ID, JsonHelper.format(ExperienceGroupId.Value));
      
      return ret;
    }

    /// <summary>
    /// Parses the JSON and sets the field values of this instance
    /// </summary>
    public override void ParseJson(JSONObject json)
    {
      // Base parsing is not called; only this field is read.
      if(JsonHelper.HasField(json, JSON_EXPERIENCE_GROUP_ID))
        ExperienceGroupId = JsonHelper.GetLong(json, JSON_EXPERIENCE_GROUP_ID);
    }
  }//end GetChannelGroupIdServiceResponse
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
