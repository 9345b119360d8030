/*
 * Carries one analytics hit to the Hit operation and turns it into a JSON object. The properties
 * are plain get/set pairs over backing fields with no validation. ToJson starts from the base
 * request's object and adds each property under its constant key. It skips null strings and empty
 * nullables, so an unset field is left out rather than sent as null. RequestId is the one value
 * that is always written.
 */
using System;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Models;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Requests
{
    [Serializable]
	public abstract class HitServiceRequestGenerated : ApiBase.Base.RequestBase 
	{
		/// <summary>
		/// Wire key names; a change here alters what the service receives, because ToJson is the
		/// only place these keys are used.
		/// </summary>
		private const string JSON_ACTION_NAME = "ActionName";
		private const string JSON_CONTENT = "Content";
		private const string JSON_I_P = "IP";
		private const string JSON_LATITUDE = "Latitude";
		private const string JSON_LONGITUDE = "Longitude";
		private const string JSON_DATE = "Date";
		private const string JSON_REQUEST_ID = "RequestId";
		private const string JSON_APP_VERSION = "AppVersion";
		private const string JSON_PLATFORM_VERSION = "PlatformVersion";
		private const string JSON_DEVICE_MAKER = "DeviceMaker";
		private const string JSON_DEVICE_MODEL = "DeviceModel";
		private const string JSON_DEVICE_MODEL_VERSION = "DeviceModelVersion";
		private const string JSON_MOBILE_OPERATOR = "MobileOperator";
		private const string JSON_REQUEST_CONTROL = "RequestControl";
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
		private string _IP;
		public virtual string IP
		{
			get{ return _IP;}
			set{ _IP = value;}
		}
		/// <summary>
		/// Nullable so that an unset coordinate can be left out of the JSON, instead of being sent
		/// as 0.
		/// </summary>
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
		private DateTimeOffset? _Date = null;
		public virtual DateTimeOffset? Date
		{
			get{ return _Date;}
			set{ _Date = value;}
		}		
		/// <summary>
		/// Non-nullable and written unconditionally, so a request whose RequestId was never
		/// assigned still sends the default Guid from this initializer.
		/// </summary>
		private Guid _RequestId = new Guid();
		public virtual Guid RequestId
		{
			get{ return _RequestId;}
			set{ _RequestId = value;}
		}
		private string _AppVersion;
		public virtual string AppVersion
		{
			get{ return _AppVersion;}
			set{ _AppVersion = value;}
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
		private string _RequestControl;
		public virtual string RequestControl
		{
			get{ return _RequestControl;}
			set{ _RequestControl = value;}
		}
		public HitServiceRequestGenerated()
		{
		}
		public override JSONObject ToJson()
		{
			// Starting from base.ToJson keeps whatever RequestBase adds; the fields below are
			// appended after it.
			JSONObject json = base.ToJson();
			// A null string skips the field entirely, while an empty string is still sent.
			if(ActionName != null)
			{
				json.AddField(JSON_ACTION_NAME, ApiBase.Helpers.JsonHelper.format(ActionName));	
			}
			if(Content != null)
			{
				json.AddField(JSON_CONTENT, ApiBase.Helpers.JsonHelper.format(Content));	
			}
			if(IP != null)
			{
				json.AddField(JSON_I_P, ApiBase.Helpers.JsonHelper.format(IP));	
			}
			// Only a value that is present is formatted, so a Latitude of 0.0 is sent but a null
			// Latitude is omitted. For example, Latitude 0.0 with Longitude null yields only the
			// Latitude key.
			if(Latitude.HasValue)
			{
				json.AddField(JSON_LATITUDE, ApiBase.Helpers.JsonHelper.format(Latitude.Value));	
			}
			if(Longitude.HasValue)
			{
				json.AddField(JSON_LONGITUDE, ApiBase.Helpers.JsonHelper.format(Longitude.Value));	
			}
			if(Date.HasValue)
			{
				json.AddField(JSON_DATE, ApiBase.Helpers.JsonHelper.format(Date.Value));	
			}
			// No null check here, since Guid cannot be null.
			json.AddField(JSON_REQUEST_ID, ApiBase.Helpers.JsonHelper.format(RequestId));
			if(AppVersion != null)
			{
				json.AddField(JSON_APP_VERSION, ApiBase.Helpers.JsonHelper.format(AppVersion));	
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
			if(RequestControl != null)
			{
				json.AddField(JSON_REQUEST_CONTROL, ApiBase.Helpers.JsonHelper.format(RequestControl));	
			}
			return json;
		}
	}	
}
