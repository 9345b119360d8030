// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file MediaContentSDKModel.cs to override members or to add new methods.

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
	/// Abstract base holding a media content entry's id, name, path, type, optional size and
	/// optional last-modified time, with the JSON reading and writing that MediaContentSDKModel
	/// inherits. All access in FromJson and ToJson goes through the virtual properties.
	/// </summary>
	[Serializable]
	public abstract class MediaContentSDKModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		/// <summary>
		/// Id is 0, Name and Path are null, MediaContentType holds its zero value, and Size and
		/// LastModified are null.
		/// </summary>
		public MediaContentSDKModelGenerated() : base() {}

        /// <summary>
        /// Calls the virtual FromJson from inside the constructor, so a subclass override runs
        /// before the subclass constructor body.
        /// </summary>
        public MediaContentSDKModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        private const string JSON_ID = "Id";
        private const string JSON_NAME = "Name";
        private const string JSON_PATH = "Path";
        private const string JSON_MEDIA_CONTENT_TYPE = "MediaContentType";
        private const string JSON_SIZE = "Size";
        private const string JSON_LAST_MODIFIED = "LastModified";
    #endregion
    #region Internal member variable declarations
        private long _Id;
        private string _Name;
        private string _Path;
        private Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType _MediaContentType;
        /// <summary>
        /// These are nullable so that an absent Size or LastModified key can be told apart from a
        /// zero or default value; ToJson omits them when null.
        /// </summary>
        private System.Nullable<long> _Size = null;
        private System.Nullable<System.DateTimeOffset> _LastModified = null;
    #endregion
    #region Public Properties
        public virtual long Id
	    {
		    get { return this._Id;}
            set {
					this._Id = value;
				}
        }
        public virtual string Name
	    {
		    get { return this._Name;}
            set {
					this._Name = value;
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
        public virtual System.Nullable<long> Size
	    {
		    get { return this._Size;}
            set {
					this._Size = value;
				}
        }
        public virtual System.Nullable<System.DateTimeOffset> LastModified
	    {
		    get { return this._LastModified;}
            set {
					this._LastModified = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// Id and MediaContentType are read unconditionally. The other keys are optional, and a
			// missing one leaves the property as it was rather than clearing it.
			this.Id = JsonHelper.GetLong(json, JSON_ID);
			if(JsonHelper.HasField(json, JSON_NAME))
				this.Name = JsonHelper.GetString(json, JSON_NAME);
			if(JsonHelper.HasField(json, JSON_PATH))
				this.Path = JsonHelper.GetString(json, JSON_PATH);
			// Any integer casts to the enum in C#, so an unnamed number is stored as is.
			this.MediaContentType = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MediaContentType)JsonHelper.GetInt(json, JSON_MEDIA_CONTENT_TYPE);
			if(JsonHelper.HasField(json, JSON_SIZE))
				this.Size = new System.Nullable<long>(JsonHelper.GetLong(json, JSON_SIZE));
			// The date is parsed by JsonHelper.GetDateTimeOffset and then wrapped in a Nullable.
			if(JsonHelper.HasField(json, JSON_LAST_MODIFIED))
				this.LastModified = new System.Nullable<System.DateTimeOffset>(JsonHelper.GetDateTimeOffset(json, JSON_LAST_MODIFIED));
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            // Mirrors FromJson: the two mandatory keys are always written and the rest only when
            // non-null. A model read from JSON that lacks Size therefore writes JSON that still
            // lacks Size.
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_ID, JsonHelper.format(this.Id));
            if(this.Name != null)
            	json.AddField(JSON_NAME, JsonHelper.format(this.Name));
            if(this.Path != null)
            	json.AddField(JSON_PATH, JsonHelper.format(this.Path));
            json.AddField(JSON_MEDIA_CONTENT_TYPE, JsonHelper.format(this.MediaContentType));
            if(this.Size.HasValue)
            	json.AddField(JSON_SIZE, JsonHelper.format(this.Size.Value));
            // JsonHelper.format receives the unwrapped DateTimeOffset value, not the nullable
            // wrapper.
            if(this.LastModified.HasValue)
            	json.AddField(JSON_LAST_MODIFIED, JsonHelper.format(this.LastModified.Value));
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Keeps list order. An empty list gives an empty JSON array, and a null list throws at
	    /// models.Count.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<MediaContentSDKModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Each entry of array.list becomes a MediaContentSDKModel through the JSON constructor, in
	    /// the same order.
	    /// </summary>
	    public static List<MediaContentSDKModel> FromJsonArray(JSONObject array) {
	        List<MediaContentSDKModel> result = new List<MediaContentSDKModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new MediaContentSDKModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // MediaContentSDKModelGenerated.cs
}
