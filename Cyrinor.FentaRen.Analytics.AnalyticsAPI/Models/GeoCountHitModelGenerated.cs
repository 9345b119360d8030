/*
 * Holds one geo-tagged hit record and converts it to and from JSON. FromJson and ToJson use the
 * same key constants, so a model serialized and then parsed keeps every field that was set. Both
 * methods act only on fields that are present: missing keys are not read, and null or empty values
 * are not written. The static helpers map lists to JSON arrays element by element, keeping the
 * order. Unlike the request, it carries Username, DeviceId, Platform and Language, but it has no
 * IP, RequestId or RequestControl.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models;
using ApiBase.Enums;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models
{    
    [Serializable]
	public abstract class GeoCountHitModelGenerated : ApiBase.Base.ModelBase
	{
		/// <summary>
		/// Key names shared by FromJson and ToJson; changing one keeps the round trip working but
		/// alters the wire format in both directions.
		/// </summary>
		private const string JSON_ACTION_NAME = "ActionName";
		private const string JSON_CONTENT = "Content";
		private const string JSON_LATITUDE = "Latitude";
		private const string JSON_LONGITUDE = "Longitude";
		private const string JSON_USERNAME = "Username";
		private const string JSON_DATE = "Date";
		private const string JSON_DEVICE_ID = "DeviceId";
		private const string JSON_APP_VERSION = "AppVersion";
		private const string JSON_PLATFORM = "Platform";
		private const string JSON_PLATFORM_VERSION = "PlatformVersion";
		private const string JSON_DEVICE_MAKER = "DeviceMaker";
		private const string JSON_DEVICE_MODEL = "DeviceModel";
		private const string JSON_DEVICE_MODEL_VERSION = "DeviceModelVersion";
		private const string JSON_MOBILE_OPERATOR = "MobileOperator";
		private const string JSON_LANGUAGE = "Language";
		private string _ActionName;
		public virtual string ActionName
		{
			get{ return _ActionName;}
			set{ _ActionName = value;}
		}
		private string _Content;
		public virtual string Content
		{
			get{ return _Content;}
			set{ _Content = value;}
		}
		private double? _Latitude = null;
		public virtual double? Latitude
		{
			get{ return _Latitude;}
			set{ _Latitude = value;}
		}		
		private double? _Longitude = null;
		public virtual double? Longitude
		{
			get{ return _Longitude;}
			set{ _Longitude = value;}
		}		
		private string _Username;
		public virtual string Username
		{
			get{ return _Username;}
			set{ _Username = value;}
		}
		private DateTimeOffset? _Date = null;
		public virtual DateTimeOffset? Date
		{
			get{ return _Date;}
			set{ _Date = value;}
		}		
		/// <summary>
		/// Nullable, unlike RequestId on the request, so a missing DeviceId stays null and is not
		/// written.
		/// </summary>
		private Guid? _DeviceId = null;
		public virtual Guid? DeviceId
		{
			get{ return _DeviceId;}
			set{ _DeviceId = value;}
		}
		private string _AppVersion;
		public virtual string AppVersion
		{
			get{ return _AppVersion;}
			set{ _AppVersion = value;}
		}
		/// <summary>
		/// PlatformType comes from ApiBase.Enums. It is stored as a nullable enum so that an absent
		/// value can be distinguished from any member.
		/// </summary>
		private PlatformType? _Platform = null;
		public virtual PlatformType? Platform
		{
			get{ return _Platform;}
			set{ _Platform = value;}
		}		
		private string _PlatformVersion;
		public virtual string PlatformVersion
		{
			get{ return _PlatformVersion;}
			set{ _PlatformVersion = value;}
		}
		private string _DeviceMaker;
		public virtual string DeviceMaker
		{
			get{ return _DeviceMaker;}
			set{ _DeviceMaker = value;}
		}
		private string _DeviceModel;
		public virtual string DeviceModel
		{
			get{ return _DeviceModel;}
			set{ _DeviceModel = value;}
		}
		private string _DeviceModelVersion;
		public virtual string DeviceModelVersion
		{
			get{ return _DeviceModelVersion;}
			set{ _DeviceModelVersion = value;}
		}
		private string _MobileOperator;
		public virtual string MobileOperator
		{
			get{ return _MobileOperator;}
			set{ _MobileOperator = value;}
		}
		private string _Language;
		public virtual string Language
		{
			get{ return _Language;}
			set{ _Language = value;}
		}
		public GeoCountHitModelGenerated()
		{
		}
		
		/// <summary>
		/// Fills the new instance straight from JSON; any key missing from json leaves that
		/// property at its initial null.
		/// </summary>
		public GeoCountHitModelGenerated(JSONObject json)
		{
			this.FromJson(json);
		}
		
		/// <summary>
		/// Each property is assigned only when its key is present. Calling this on an existing
		/// instance therefore merges: keys in json overwrite values, and absent keys keep the old
		/// ones. For example, json holding only Content changes Content and leaves Username as it
		/// was.
		/// </summary>
		public override void FromJson(JSONObject json)
		{
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_ACTION_NAME))
			{
				this.ActionName = ApiBase.Helpers.JsonHelper.GetString(json, JSON_ACTION_NAME);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_CONTENT))
			{
				this.Content = ApiBase.Helpers.JsonHelper.GetString(json, JSON_CONTENT);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_LATITUDE))
			{
				// GetDouble's result is stored into double?, so a present key always yields a
				// value here rather than null.
				this.Latitude = ApiBase.Helpers.JsonHelper.GetDouble(json, JSON_LATITUDE);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_LONGITUDE))
			{
				this.Longitude = ApiBase.Helpers.JsonHelper.GetDouble(json, JSON_LONGITUDE);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_USERNAME))
			{
				this.Username = ApiBase.Helpers.JsonHelper.GetString(json, JSON_USERNAME);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_DATE))
			{
				this.Date = ApiBase.Helpers.JsonHelper.GetDateTimeOffset(json, JSON_DATE);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_DEVICE_ID))
			{
				this.DeviceId = ApiBase.Helpers.JsonHelper.GetGuid(json, JSON_DEVICE_ID);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_APP_VERSION))
			{
				this.AppVersion = ApiBase.Helpers.JsonHelper.GetString(json, JSON_APP_VERSION);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_PLATFORM))
			{
				// The int read from JSON is cast without a range check, so a number outside
				// PlatformType's members is still stored as that enum value.
				this.Platform = (PlatformType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_PLATFORM);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_PLATFORM_VERSION))
			{
				this.PlatformVersion = ApiBase.Helpers.JsonHelper.GetString(json, JSON_PLATFORM_VERSION);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_DEVICE_MAKER))
			{
				this.DeviceMaker = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DEVICE_MAKER);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_DEVICE_MODEL))
			{
				this.DeviceModel = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DEVICE_MODEL);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_DEVICE_MODEL_VERSION))
			{
				this.DeviceModelVersion = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DEVICE_MODEL_VERSION);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_MOBILE_OPERATOR))
			{
				this.MobileOperator = ApiBase.Helpers.JsonHelper.GetString(json, JSON_MOBILE_OPERATOR);
			}
			if(ApiBase.Helpers.JsonHelper.HasField(json, JSON_LANGUAGE))
			{
				this.Language = ApiBase.Helpers.JsonHelper.GetString(json, JSON_LANGUAGE);
			}
		}
		
		/// <summary>
		/// Starts from an empty object rather than base.ToJson, so the output holds only the keys
		/// written below.
		/// </summary>
		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			if(ActionName != null)
			{
				json.AddField(JSON_ACTION_NAME, ApiBase.Helpers.JsonHelper.format(ActionName));	
			}
			if(Content != null)
			{
				json.AddField(JSON_CONTENT, ApiBase.Helpers.JsonHelper.format(Content));	
			}
			if(Latitude.HasValue)
			{
				json.AddField(JSON_LATITUDE, ApiBase.Helpers.JsonHelper.format(Latitude.Value));	
			}
			if(Longitude.HasValue)
			{
				json.AddField(JSON_LONGITUDE, ApiBase.Helpers.JsonHelper.format(Longitude.Value));	
			}
			if(Username != null)
			{
				json.AddField(JSON_USERNAME, ApiBase.Helpers.JsonHelper.format(Username));	
			}
			if(Date.HasValue)
			{
				json.AddField(JSON_DATE, ApiBase.Helpers.JsonHelper.format(Date.Value));	
			}
			// A DeviceId is written only when it has a value, which mirrors how FromJson sets it
			// only when the key exists.
			if(DeviceId.HasValue)
			{
				json.AddField(JSON_DEVICE_ID, ApiBase.Helpers.JsonHelper.format(DeviceId.Value));	
			}
			if(AppVersion != null)
			{
				json.AddField(JSON_APP_VERSION, ApiBase.Helpers.JsonHelper.format(AppVersion));	
			}
			if(Platform.HasValue)
			{
				json.AddField(JSON_PLATFORM, ApiBase.Helpers.JsonHelper.format(Platform.Value));	
			}
			if(PlatformVersion != null)
			{
				json.AddField(JSON_PLATFORM_VERSION, ApiBase.Helpers.JsonHelper.format(PlatformVersion));	
			}
			if(DeviceMaker != null)
			{
				json.AddField(JSON_DEVICE_MAKER, ApiBase.Helpers.JsonHelper.format(DeviceMaker));	
			}
			if(DeviceModel != null)
			{
				json.AddField(JSON_DEVICE_MODEL, ApiBase.Helpers.JsonHelper.format(DeviceModel));	
			}
			if(DeviceModelVersion != null)
			{
				json.AddField(JSON_DEVICE_MODEL_VERSION, ApiBase.Helpers.JsonHelper.format(DeviceModelVersion));	
			}
			if(MobileOperator != null)
			{
				json.AddField(JSON_MOBILE_OPERATOR, ApiBase.Helpers.JsonHelper.format(MobileOperator));	
			}
			if(Language != null)
			{
				json.AddField(JSON_LANGUAGE, ApiBase.Helpers.JsonHelper.format(Language));	
			}
			return json;
		}
		
		/// <summary>
		/// Serializes each model in list order; an empty list gives an empty JSON array, and a null
		/// list throws when Count is read.
		/// </summary>
		public static JSONObject ToJsonArray(List<GeoCountHitModel> models)
		{
			 JSONObject arrayJson = new JSONObject(JSONObject.Type.ARRAY);
			for(int i = 0; i < models.Count; i++){
				arrayJson.Add(models[i].ToJson());
			}
			return arrayJson;
		}
		
		/// <summary>
		/// Reads the array's list directly and builds one GeoCountHitModel per element through the
		/// JSON constructor. For example, an array of two objects becomes a list of two models in
		/// the same order.
		/// </summary>
		public static List<GeoCountHitModel> FromJsonArray(JSONObject array)
		{
			List<GeoCountHitModel> list = new List<GeoCountHitModel>();
			for(int i = 0; i < array.list.Count; i++){
				list.Add(new GeoCountHitModel(array.list[i]));
			}
			return list;
		}
	}		
}
