/*
 * Holds an Id, an optional MaskMCId, a name, a description and a nested TransformationSDKModel,
 * and converts them to and from JSONObject. FromJson, called by the JSON constructor and by
 * FromJsonArray for each element, sets the optional fields only when their keys exist; ToJson
 * writes Id always and the others only when non-null. The nested transformation is handed to
 * TransformationSDKModel in both directions.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using System;
    using System.Collections.Generic; 
    using System.Text;
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Misc;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

    
    [System.Serializable]
    public abstract class UserDefinedMarkerSDKModelGenerated : ModelBase
    {        
        /// <summary>
        /// Key names shared by FromJson and ToJson, so each property is read and written under the
        /// same constant.
        /// </summary>
        private const string JSON_ID = "Id";
        private const string JSON_MASK_M_C_ID = "MaskMCId";
        private const string JSON_NAME = "Name";
        private const string JSON_DESCRIPTION = "Description";
        private const string JSON_TRANSFORMATION = "Transformation";


        public UserDefinedMarkerSDKModelGenerated() 
        {
        }

        /// <summary>
        /// Parses through FromJson after the field initializers have run, so optional fields
        /// missing from the JSON stay null.
        /// </summary>
        public UserDefinedMarkerSDKModelGenerated(JSONObject json)
        {
            this.FromJson(json);
        }
        
        private long _Id;
        private string _Name;
        private string _Description;
        private TransformationSDKModel _Transformation;
        /// <summary>
        /// Null by default; because ToJson omits a null and FromJson skips an absent key, a null
        /// MaskMCId comes back as null after a round trip.
        /// </summary>
        private long? _MaskMCId = null;

        public virtual long Id
        { 
              get
              {
                      return _Id;
              }
              set
              {
                      _Id = value;
              }
        }
        
        public virtual long? MaskMCId
        { 
              get
              {
                      return _MaskMCId;
              }
              set
              {
                      _MaskMCId = value;
              }
        }
        
        public virtual string Name
        { 
              get
              {
                      return _Name;
              }
              set
              {
                      _Name = value;
              }
        }
        
        public virtual string Description
        { 
              get
              {
                      return _Description;
              }
              set
              {
                      _Description = value;
              }
        }
        
        public virtual TransformationSDKModel Transformation
        { 
              get
              {
                      return _Transformation;
              }
              set
              {
                      _Transformation = value;
              }
        }

        /// <summary>
        /// Overwrites Id on every call and the other fields only when their keys are present, so a
        /// reused instance keeps earlier values for missing keys.
        /// </summary>
        public override void FromJson(JSONObject json)
        {
            this.Id = JsonHelper.GetLong(json, JSON_ID);
            if (JsonHelper.HasField(json, JSON_MASK_M_C_ID)) 
            {
                this.MaskMCId = JsonHelper.GetLong(json, JSON_MASK_M_C_ID);
            }
            if (JsonHelper.HasField(json, JSON_NAME)) 
            {
                this.Name = JsonHelper.GetString(json, JSON_NAME);
            }
            if (JsonHelper.HasField(json, JSON_DESCRIPTION)) 
            {
                this.Description = JsonHelper.GetString(json, JSON_DESCRIPTION);
            }
            if (JsonHelper.HasField(json, JSON_TRANSFORMATION)) 
            {
                // The nested object gets TransformationSDKModel's own defaults:
                // {"Transformation":{"Id":2}} yields scales of 1.0 and zero translation and
                // rotation.
                this.Transformation = new TransformationSDKModel(json.GetField(JSON_TRANSFORMATION));
            }
        }

        /// <summary>
        /// Builds a fresh object; Id is always written, and MaskMCId, Name, Description and
        /// Transformation only when non-null, the transformation through its own ToJson.
        /// </summary>
        public override JSONObject ToJson()
        {
            var json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_ID, JsonHelper.format(this.Id));
            if (this.MaskMCId != null) { 
                json.AddField(JSON_MASK_M_C_ID, JsonHelper.format(this.MaskMCId.Value));
            }
            if (this.Name != null) 
            {
                json.AddField(JSON_NAME, JsonHelper.format(this.Name));
            }
            if (this.Description != null) 
            {
                json.AddField(JSON_DESCRIPTION, JsonHelper.format(this.Description));
            }
            if (this.Transformation != null)
            {
                json.AddField(JSON_TRANSFORMATION, this.Transformation.ToJson());
            }
            return json;
        }
        
        /// <summary>
        /// Serializes each model in list order into a new JSON array; an empty list gives an empty
        /// array.
        /// </summary>
        public static JSONObject ToJsonArray(List<UserDefinedMarkerSDKModel> models)
        {
            var json = new JSONObject(JSONObject.Type.ARRAY);
            for (var i = 0; i < models.Count; i++)
                json.Add(models[i].ToJson());
            return json;
        }
        
        /// <summary>
        /// Creates one UserDefinedMarkerSDKModel per element of array.list, in order, each parsed
        /// through FromJson; an empty array gives an empty list.
        /// </summary>
        public static List<UserDefinedMarkerSDKModel> FromJsonArray(JSONObject array)
        {
            var models = new List<UserDefinedMarkerSDKModel>();
            for (var i = 0; i < array.list.Count; i++)
                models.Add(new UserDefinedMarkerSDKModel(array.list[i]));
            return models;
        }
    }
}
