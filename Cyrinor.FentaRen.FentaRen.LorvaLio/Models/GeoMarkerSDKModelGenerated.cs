/*
 * Maps a geo marker to and from JSON: an id, latitude and longitude as doubles, an optional name,
 * two nested TransformationSDKModel objects and two optional long ids. Id, Latitude and Longitude
 * are read and written unconditionally. Every other field is read only when its key exists and
 * written only when non-null. The nested transformations are parsed and serialized by
 * TransformationSDKModel itself; this class only places them under "MarkerTransformation" and
 * "ContentTransformation". The static helpers convert lists of GeoMarkerSDKModel in order.
 */
using System;
using System.Collections.Generic;
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    [Serializable]
    public abstract class GeoMarkerSDKModelGenerated : ModelBase
    {
         	private const string JSON_ID = "Id";
	private const string JSON_LATITUDE = "Latitude";
	private const string JSON_LONGITUDE = "Longitude";
	private const string JSON_NAME = "Name";
	private const string JSON_MARKER_TRANSFORMATION = "MarkerTransformation";
	private const string JSON_CONTENT_TRANSFORMATION = "ContentTransformation";
	private const string JSON_IMAGE_M_C_ID = "ImageMCId";
	private const string JSON_MASK_M_C_ID = "MaskMCId";

        private long _Id;
	/// <summary>
	/// Plain doubles with no null state, so ToJson always writes both coordinates, including 0.
	/// </summary>
	private double _Latitude;
	private double _Longitude;
	private string _Name;
	/// <summary>
	/// Null until FromJson finds the key or a caller sets it. When set, ToJson nests its own JSON
	/// under the marker-transformation key.
	/// </summary>
	private TransformationSDKModel _MarkerTransformation;
	private TransformationSDKModel _ContentTransformation;
	/// <summary>
	/// Nullable long, so an absent id stays null. For example, ImageMCId = 42 makes ToJson write
	/// the key with the formatted 42, while null writes nothing.
	/// </summary>
	private long? _ImageMCId = null;
	private long? _MaskMCId = null;

		public GeoMarkerSDKModelGenerated(){}

        public GeoMarkerSDKModelGenerated(JSONObject json)
        {
            FromJson(json);
        }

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

		public virtual double Latitude
        {
            get
            {
				return _Latitude;
            }
            set
            {
				_Latitude = value;
            }
        }

		public virtual double Longitude
        {
            get
            {
				return _Longitude;
            }
            set
            {
				_Longitude = value;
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

		public virtual TransformationSDKModel MarkerTransformation
        {
            get
            {
				return _MarkerTransformation;
            }
            set
            {
				_MarkerTransformation = value;
            }
        }

		public virtual TransformationSDKModel ContentTransformation
        {
            get
            {
				return _ContentTransformation;
            }
            set
            {
				_ContentTransformation = value;
            }
        }

		public virtual long? ImageMCId
        {
            get
            {
				return _ImageMCId;
            }
            set
            {
				_ImageMCId = value;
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

		public override void FromJson(JSONObject json)
        {
            // The three leading fields have no HasField guard, so they take whatever the getters
            // return even when their keys are missing.
            Id = JsonHelper.GetLong(json, JSON_ID);
            Latitude = JsonHelper.GetDouble(json, JSON_LATITUDE);
            Longitude = JsonHelper.GetDouble(json, JSON_LONGITUDE);
            if(JsonHelper.HasField(json, JSON_NAME))
			{
				Name = JsonHelper.GetString(json, JSON_NAME);
			}
            if(JsonHelper.HasField(json, JSON_MARKER_TRANSFORMATION))
			{
				// A fresh TransformationSDKModel replaces any earlier one, and its constructor
				// parses the sub-object returned by GetField.
				MarkerTransformation = new TransformationSDKModel(json.GetField(JSON_MARKER_TRANSFORMATION));
			}
            if(JsonHelper.HasField(json, JSON_CONTENT_TRANSFORMATION))
			{
				ContentTransformation = new TransformationSDKModel(json.GetField(JSON_CONTENT_TRANSFORMATION));
			}
            if(JsonHelper.HasField(json, JSON_IMAGE_M_C_ID))
			{
				// Assigning the long to the nullable property marks the id as present.
				ImageMCId = JsonHelper.GetLong(json, JSON_IMAGE_M_C_ID);
			}
            if(JsonHelper.HasField(json, JSON_MASK_M_C_ID))
			{
				MaskMCId = JsonHelper.GetLong(json, JSON_MASK_M_C_ID);
			}

        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            jobj.AddField(JSON_ID, JsonHelper.format(Id));
            jobj.AddField(JSON_LATITUDE, JsonHelper.format(Latitude));
            jobj.AddField(JSON_LONGITUDE, JsonHelper.format(Longitude));
            if(Name != null)
			{
				jobj.AddField(JSON_NAME, JsonHelper.format(Name));
            }
            if(MarkerTransformation != null)
			{
				// The nested model's ToJson output is added as a sub-object, not flattened into
				// this one.
				jobj.AddField(JSON_MARKER_TRANSFORMATION, MarkerTransformation.ToJson());
            }
            if(ContentTransformation != null)
			{
				jobj.AddField(JSON_CONTENT_TRANSFORMATION, ContentTransformation.ToJson());
            }
            if(ImageMCId != null)
			{
				jobj.AddField(JSON_IMAGE_M_C_ID, JsonHelper.format((long) ImageMCId));
            }
            if(MaskMCId != null)
			{
				jobj.AddField(JSON_MASK_M_C_ID, JsonHelper.format((long) MaskMCId));
            }
            return jobj;
        }

		/// <summary>
		/// Requires a non-null list with non-null items; produces one JSON object per model.
		/// </summary>
		public static JSONObject ToJsonArray(List<GeoMarkerSDKModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// array.list is iterated directly, so each entry is parsed into a new GeoMarkerSDKModel in
        /// order.
        /// </summary>
        public static List<GeoMarkerSDKModel> FromJsonArray(JSONObject array)
        {
			List<GeoMarkerSDKModel> models = new List<GeoMarkerSDKModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new GeoMarkerSDKModel(array.list[i]));
            }
            return models;
        }
	}
}
