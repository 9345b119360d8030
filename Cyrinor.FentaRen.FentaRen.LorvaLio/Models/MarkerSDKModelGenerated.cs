// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file MarkerSDKModel.cs to override members or to add new methods.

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
	/// Abstract base that holds a marker's data and converts it to and from a JSONObject;
	/// MarkerSDKModel is the concrete type built by the JSON constructor and by FromJsonArray.
	/// Every property is a plain virtual get/set over its backing field, and FromJson and ToJson
	/// both go through the properties, so a subclass can override accessors without touching the
	/// serialization code.
	/// </summary>
	[Serializable]
	public abstract class MarkerSDKModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		/// <summary>
		/// Leaves every field at its default: Id is 0, the strings, Transformation and the nullable
		/// ids are null, and MarkerType holds the enum's zero value.
		/// </summary>
		public MarkerSDKModelGenerated() : base() {}

        /// <summary>
        /// Builds the instance straight from JSON. FromJson is virtual, so an override in a
        /// subclass runs here, inside the base constructor, before that subclass's constructor
        /// body.
        /// </summary>
        public MarkerSDKModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        /// <summary>
        /// Key names used by both FromJson and ToJson, so renaming one changes the JSON format for
        /// reading and for writing alike.
        /// </summary>
        private const string JSON_ID = "Id";
        private const string JSON_MARKER_KEY = "MarkerKey";
        private const string JSON_IMAGE_M_C_ID = "ImageMCId";
        private const string JSON_NAME = "Name";
        private const string JSON_DESCRIPTION = "Description";
        private const string JSON_MARKER_TYPE = "MarkerType";
        private const string JSON_XML_M_C_ID = "XmlMCId";
        private const string JSON_DAT_M_C_ID = "DatMCId";
        private const string JSON_MARKER_CLOUD_ACCESS_KEY = "MarkerCloudAccessKey";
        private const string JSON_MASK_M_C_ID = "MaskMCId";
        private const string JSON_TRANSFORMATION = "Transformation";
    #endregion
    #region Internal member variable declarations
        private long _Id;
        private string _MarkerKey;
        /// <summary>
        /// The four nullable ids stay null until a matching key is read or a value is set; null is
        /// how ToJson knows to leave the key out.
        /// </summary>
        private System.Nullable<long> _ImageMCId = null;
        private string _Name;
        private string _Description;
        private Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MarkerType _MarkerType;
        private System.Nullable<long> _XmlMCId = null;
        private System.Nullable<long> _DatMCId = null;
        private string _MarkerCloudAccessKey;
        private System.Nullable<long> _MaskMCId = null;
        /// <summary>
        /// Nested model that is read and written as its own JSON object under the Transformation
        /// key, not as a formatted scalar.
        /// </summary>
        private TransformationSDKModel _Transformation;
    #endregion
    #region Public Properties
        public virtual long Id
	    {
		    get { return this._Id;}
            set {
					this._Id = value;
				}
        }
        public virtual string MarkerKey
	    {
		    get { return this._MarkerKey;}
            set {
					this._MarkerKey = value;
				}
        }
        public virtual System.Nullable<long> ImageMCId
	    {
		    get { return this._ImageMCId;}
            set {
					this._ImageMCId = value;
				}
        }
        public virtual string Name
	    {
		    get { return this._Name;}
            set {
					this._Name = value;
				}
        }
        public virtual string Description
	    {
		    get { return this._Description;}
            set {
					this._Description = value;
				}
        }
        public virtual Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MarkerType MarkerType
	    {
		    get { return this._MarkerType;}
            set {
					this._MarkerType = value;
				}
        }
        public virtual System.Nullable<long> XmlMCId
	    {
		    get { return this._XmlMCId;}
            set {
					this._XmlMCId = value;
				}
        }
        public virtual System.Nullable<long> DatMCId
	    {
		    get { return this._DatMCId;}
            set {
					this._DatMCId = value;
				}
        }
        public virtual string MarkerCloudAccessKey
	    {
		    get { return this._MarkerCloudAccessKey;}
            set {
					this._MarkerCloudAccessKey = value;
				}
        }
        public virtual System.Nullable<long> MaskMCId
	    {
		    get { return this._MaskMCId;}
            set {
					this._MaskMCId = value;
				}
        }
        public virtual TransformationSDKModel Transformation
	    {
		    get { return this._Transformation;}
            set {
					this._Transformation = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// Id and MarkerType are read without a HasField check, while every other key is
			// optional. A missing optional key leaves the current property value untouched, so
			// calling FromJson on an already filled instance merges into it rather than resetting
			// it.
			this.Id = JsonHelper.GetLong(json, JSON_ID);
			if(JsonHelper.HasField(json, JSON_MARKER_KEY))
				this.MarkerKey = JsonHelper.GetString(json, JSON_MARKER_KEY);
			if(JsonHelper.HasField(json, JSON_IMAGE_M_C_ID))
				this.ImageMCId = new System.Nullable<long>(JsonHelper.GetLong(json, JSON_IMAGE_M_C_ID));
			if(JsonHelper.HasField(json, JSON_NAME))
				this.Name = JsonHelper.GetString(json, JSON_NAME);
			if(JsonHelper.HasField(json, JSON_DESCRIPTION))
				this.Description = JsonHelper.GetString(json, JSON_DESCRIPTION);
			// The integer is cast straight to MarkerType. C# allows this cast for any int, so a
			// number with no named member is kept as that raw value.
			this.MarkerType = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.MarkerType)JsonHelper.GetInt(json, JSON_MARKER_TYPE);
			if(JsonHelper.HasField(json, JSON_XML_M_C_ID))
				this.XmlMCId = new System.Nullable<long>(JsonHelper.GetLong(json, JSON_XML_M_C_ID));
			if(JsonHelper.HasField(json, JSON_DAT_M_C_ID))
				this.DatMCId = new System.Nullable<long>(JsonHelper.GetLong(json, JSON_DAT_M_C_ID));
			if(JsonHelper.HasField(json, JSON_MARKER_CLOUD_ACCESS_KEY))
				this.MarkerCloudAccessKey = JsonHelper.GetString(json, JSON_MARKER_CLOUD_ACCESS_KEY);
			if(JsonHelper.HasField(json, JSON_MASK_M_C_ID))
				this.MaskMCId = new System.Nullable<long>(JsonHelper.GetLong(json, JSON_MASK_M_C_ID));
			// The child value under Transformation is handed to the TransformationSDKModel
			// constructor, which parses it.
			if (JsonHelper.HasField(json, JSON_TRANSFORMATION))
				this.Transformation = new TransformationSDKModel(json.GetField(JSON_TRANSFORMATION));
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            // Writes the keys in the same order FromJson reads them. Id and MarkerType are always
            // emitted; the references and nullables are emitted only when set. A round trip
            // therefore keeps absent keys absent: for example, ImageMCId null gives no ImageMCId
            // key, and reading that JSON back leaves ImageMCId null.
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_ID, JsonHelper.format(this.Id));
            if(this.MarkerKey != null)
            	json.AddField(JSON_MARKER_KEY, JsonHelper.format(this.MarkerKey));
            if(this.ImageMCId.HasValue)
            	json.AddField(JSON_IMAGE_M_C_ID, JsonHelper.format(this.ImageMCId.Value));
            if(this.Name != null)
            	json.AddField(JSON_NAME, JsonHelper.format(this.Name));
            if(this.Description != null)
            	json.AddField(JSON_DESCRIPTION, JsonHelper.format(this.Description));
            json.AddField(JSON_MARKER_TYPE, JsonHelper.format(this.MarkerType));
            if(this.XmlMCId.HasValue)
            	json.AddField(JSON_XML_M_C_ID, JsonHelper.format(this.XmlMCId.Value));
            if(this.DatMCId.HasValue)
            	json.AddField(JSON_DAT_M_C_ID, JsonHelper.format(this.DatMCId.Value));
            if(this.MarkerCloudAccessKey != null)
            	json.AddField(JSON_MARKER_CLOUD_ACCESS_KEY, JsonHelper.format(this.MarkerCloudAccessKey));
            if(this.MaskMCId.HasValue)
            	json.AddField(JSON_MASK_M_C_ID, JsonHelper.format(this.MaskMCId.Value));
            // Serialized by the nested model's own ToJson and attached as an object.
            if(this.Transformation != null)
                json.AddField(JSON_TRANSFORMATION, this.Transformation.ToJson());
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Serializes each model in list order into a JSON array. An empty list gives an empty
	    /// array, and a null list throws NullReferenceException at models.Count.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<MarkerSDKModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Builds a MarkerSDKModel from each entry of array.list, in order. Entries are passed to
	    /// the JSON constructor without checking their type.
	    /// </summary>
	    public static List<MarkerSDKModel> FromJsonArray(JSONObject array) {
	        List<MarkerSDKModel> result = new List<MarkerSDKModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new MarkerSDKModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // MarkerSDKModelGenerated.cs
}
