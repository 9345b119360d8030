/*
 * Holds the experience data returned by the GetExperiences calls and converts it between objects
 * and JSON. ParseJson fills each of the four fields only when its key is present, building one
 * model per array element. ToJson writes back only the non-null fields.
 * GetExperiencesServiceResponse calls ParseJson first and only then rewrites image paths in
 * MediaContents, so that list is already parsed when the rewrite runs.
 */
using ApiBase.Base;
using ApiBase.Messages.Responses;
using ApiBase.Helpers;
using System.Collections.Generic;
using System;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
{
  /// <summary>
  /// Abstract, so the calls work with GetExperiencesServiceResponse, which adds the ImagesResized
  /// flag to these fields.
  /// </summary>
  [Serializable]
  public abstract class GetExperiencesServiceResponseGenerated : ResponseBase
  {
    
    #region JSON Constants
    
    /// <summary>
    /// Each key is used both for reading in ParseJson and for writing in ToJson, so renaming one
    /// changes both directions at once.
    /// </summary>
    private const string JSON_EXPERIENCE_GROUPS = "ExperienceGroups";
    
    private const string JSON_EXPERIENCES = "Experiences";
    
    private const string JSON_MEDIA_CONTENTS = "MediaContents";
    
    private const string JSON_SUPPORTED_FEATURES = "SupportedFeatures";
    
    #endregion JSON Constants
    
    /// <summary>
    /// These fields start null and stay null until ParseJson finds their key or a caller sets them,
    /// and ToJson omits them while null.
    /// </summary>
    private List<ExperienceGroupSDKModel> _ExperienceGroups;
    private List<ExperienceSDKModel> _Experiences;
    private List<MediaContentSDKModel> _MediaContents;
    private ProjectFeaturesSDKModel _SupportedFeatures;
    public GetExperiencesServiceResponseGenerated()
    {
    }

    /// <summary /// Get/Set ExperienceGroups
    /// Experience groups     
    /// </summary
    public virtual List<ExperienceGroupSDKModel> ExperienceGroups 
    {
      get 
      {
        return _ExperienceGroups;
      }
      set
      {
        _ExperienceGroups = value;
      }
    }
    /// <summary /// Get/Set Experiences
    /// Experiences.     
    /// </summary
    public virtual List<ExperienceSDKModel> Experiences 
    {
      get 
      {
        return _Experiences;
      }
      set
      {
        _Experiences = value;
      }
    }
    /// <summary /// Get/Set MediaContents
    /// Media contents.     
    /// </summary
    public virtual List<MediaContentSDKModel> MediaContents 
    {
      get 
      {
        return _MediaContents;
      }
      set
      {
        _MediaContents = value;
      }
    }
    /// <summary /// Get/Set SupportedFeatures
    /// Supported project features     
    /// </summary
    public virtual ProjectFeaturesSDKModel SupportedFeatures 
    {
      get 
      {
        return _SupportedFeatures;
      }
      set
      {
        _SupportedFeatures = value;
      }
    }

    /// <summary>
    /// Converts the current instance to JSON
    /// </summary>
    public override JSONObject ToJson()
    {
      // Starts from a new empty object rather than base.ToJson(), so only these four keys are
      // written.
      JSONObject ret = new JSONObject(JSONObject.Type.OBJECT);
      
      if(ExperienceGroups != null) 
      {
        // An empty list still writes an empty array, while a null list writes no key at all.
        JSONObject jsonList = new JSONObject(JSONObject.Type.ARRAY);
        // Each element must be non-null, since ToJson is called on every item.
        for(int i=0;i<ExperienceGroups.Count;i++)          jsonList.Add(ExperienceGroups[i].ToJson());
        ret.AddField(JSON_EXPERIENCE_GROUPS, jsonList);
      }
      if(Experiences != null) 
      {
        JSONObject jsonList = new JSONObject(JSONObject.Type.ARRAY);
        for(int i=0;i<Experiences.Count;i++)          jsonList.Add(Experiences[i].ToJson());
        ret.AddField(JSON_EXPERIENCES, jsonList);
      }
      if(MediaContents != null) 
      {
        JSONObject jsonList = new JSONObject(JSONObject.Type.ARRAY);
        for(int i=0;i<MediaContents.Count;i++)          jsonList.Add(MediaContents[i].ToJson());
        ret.AddField(JSON_MEDIA_CONTENTS, jsonList);
      }
      if(SupportedFeatures != null) 
        ret.AddField(JSON_SUPPORTED_FEATURES, SupportedFeatures.ToJson());
      
      return ret;
    }

    /// <summary>
    /// Parses the JSON and sets the field values of this instance
    /// </summary>
    public override void ParseJson(JSONObject json)
    {
      // A missing key leaves the field as it was. A present key replaces the whole list, so
      // earlier items are not merged.
      if(JsonHelper.HasField(json, JSON_EXPERIENCE_GROUPS))
      {
        JSONObject jsonExperienceGroupsList = json.GetField(JSON_EXPERIENCE_GROUPS);
        ExperienceGroups = new List<ExperienceGroupSDKModel>();
          // Builds one model per array element in order, so an array of three objects gives three
          // entries at indexes 0 to 2.
          for(int i=0; i < jsonExperienceGroupsList.list.Count; i++)            ExperienceGroups.Add(new ExperienceGroupSDKModel(jsonExperienceGroupsList.list[i]));
      }
      if(JsonHelper.HasField(json, JSON_EXPERIENCES))
      {
        JSONObject jsonExperiencesList = json.GetField(JSON_EXPERIENCES);
        Experiences = new List<ExperienceSDKModel>();
          for(int i=0; i < jsonExperiencesList.list.Count; i++)            Experiences.Add(new ExperienceSDKModel(jsonExperiencesList.list[i]));
      }
      if(JsonHelper.HasField(json, JSON_MEDIA_CONTENTS))
      {
        JSONObject jsonMediaContentsList = json.GetField(JSON_MEDIA_CONTENTS);
        MediaContents = new List<MediaContentSDKModel>();
          for(int i=0; i < jsonMediaContentsList.list.Count; i++)            MediaContents.Add(new MediaContentSDKModel(jsonMediaContentsList.list[i]));
      }
      if(JsonHelper.HasField(json, JSON_SUPPORTED_FEATURES))
        SupportedFeatures = new ProjectFeaturesSDKModel(json.GetField(JSON_SUPPORTED_FEATURES));
    }
  }//end GetExperiencesServiceResponse
}//end namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses
