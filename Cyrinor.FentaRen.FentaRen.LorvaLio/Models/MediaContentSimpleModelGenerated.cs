// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file MediaContentSimpleModel.cs to override members or to add new methods.

using System;

using System.Collections.Generic;

using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

using ApiBase.Base;
using ApiBase.Exceptions;
using ApiBase.Helpers;



namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Abstract base for a reduced media content record that carries only Id, Path and
	/// MediaContentType. It follows the same JSON read and write pattern as
	/// MediaContentSDKModelGenerated.
	/// </summary>
	[Serializable]
	public abstract class MediaContentSimpleModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		public MediaContentSimpleModelGenerated() : base() {}

        /// <summary>
        /// The virtual FromJson runs inside this constructor, before any subclass constructor body.
        /// </summary>
        public MediaContentSimpleModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        private const string JSON_ID = "Id";
        private const string JSON_PATH = "Path";
        private const string JSON_MEDIA_CONTENT_TYPE = "MediaContentType";
    #endregion
    #region Internal member variable declarations
        private long _Id;
        private string _Path;
        /// <summary>
        /// Holds the enum's zero value until FromJson or the setter assigns it.
        /// </summary>
        private Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType _MediaContentType;
    #endregion
    #region Public Properties
        /// <summary>
        /// Id has no null state; when the model is built from JSON, Id is whatever
        /// JsonHelper.GetLong returns for the Id key.
        /// </summary>
        public virtual long Id
	    {
		    get { return this._Id;}
            set {
					this._Id = value;
				}
        }
        public virtual string Path
	    {
		    get { return this._Path;}
            set {
					this._Path = value;
				}
        }
        public virtual Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType MediaContentType
	    {
		    get { return this._MediaContentType;}
            set {
					this._MediaContentType = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// Id and MediaContentType are read with no HasField check. Only Path is optional, and
			// it keeps its previous value when the key is missing.
			this.Id = JsonHelper.GetLong(json, JSON_ID);
			if(JsonHelper.HasField(json, JSON_PATH))
				this.Path = JsonHelper.GetString(json, JSON_PATH);
			// The cast accepts any integer, including ones with no named MediaContentType member.
			this.MediaContentType = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType)JsonHelper.GetInt(json, JSON_MEDIA_CONTENT_TYPE);
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            // Id and MediaContentType are always written, and Path only when non-null, so a null
            // Path round-trips as a missing key.
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_ID, JsonHelper.format(this.Id));
            if(this.Path != null)
            	json.AddField(JSON_PATH, JsonHelper.format(this.Path));
            json.AddField(JSON_MEDIA_CONTENT_TYPE, JsonHelper.format(this.MediaContentType));
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Serializes in list order. A null list throws at models.Count, and an empty one yields an
	    /// empty array.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<MediaContentSimpleModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Wraps each entry of array.list in a new MediaContentSimpleModel, preserving order.
	    /// </summary>
	    public static List<MediaContentSimpleModel> FromJsonArray(JSONObject array) {
	        List<MediaContentSimpleModel> result = new List<MediaContentSimpleModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new MediaContentSimpleModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // MediaContentSimpleModelGenerated.cs
}
