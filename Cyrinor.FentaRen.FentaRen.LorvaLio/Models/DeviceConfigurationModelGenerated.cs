/*
 * Maps a device's configuration record to and from a JSONObject. DeviceId is always read and
 * always written, while the five string values are read only when their key is present and written
 * only when non-null. A null string therefore travels as a missing key, and reading that JSON back
 * leaves the property at whatever it held before. The static helpers convert between lists of the
 * concrete DeviceConfigurationModel and JSON arrays, keeping list order.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public abstract class DeviceConfigurationModelGenerated : ApiBase.Base.ModelBase 
    {
        #region Json Properties
        private const string JSON_DEVICE_ID = "DeviceId";
        private const string JSON_APP_VERSION = "AppVersion";
        private const string JSON_DEVICE_MAKER = "DeviceMaker";
        private const string JSON_DEVICE_MODEL_VERSION = "DeviceModelVersion";
        private const string JSON_MOBILE_OPERATOR = "MobileOperator";
        private const string JSON_PLATFORM_VERSION = "PlatformVersion";
        #endregion

        #region Private Properties
        /// <summary>
        /// Starts as the default Guid and is replaced by whatever GetGuid returns when FromJson
        /// runs.
        /// </summary>
        private Guid _DeviceId = default(Guid);
        private string _AppVersion;
        private string _DeviceMaker;
        private string _DeviceModelVersion;
        private string _MobileOperator;
        private string _PlatformVersion;
        #endregion

        #region Constructor
        public DeviceConfigurationModelGenerated () { }

        /// <summary>
        /// FromJson runs from this constructor, so a subclass override executes before the
        /// subclass's constructor body.
        /// </summary>
        public DeviceConfigurationModelGenerated (JSONObject json) 
        { 
            FromJson(json); 
        }
        #endregion

        #region Public Properties, (Getters, Setters)
        public virtual Guid DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }

        public virtual string AppVersion
        {
            get { return _AppVersion; }
            set { _AppVersion = value; }
        }

        public virtual string DeviceMaker
        {
            get { return _DeviceMaker; }
            set { _DeviceMaker = value; }
        }

        public virtual string DeviceModelVersion
        {
            get { return _DeviceModelVersion; }
            set { _DeviceModelVersion = value; }
        }

        public virtual string MobileOperator
        {
            get { return _MobileOperator; }
            set { _MobileOperator = value; }
        }

        public virtual string PlatformVersion
        {
            get { return _PlatformVersion; }
            set { _PlatformVersion = value; }
        }
        #endregion

        #region Public Methods

        #region JsonHelpers

        /// <summary>
        /// Existing string values survive when their key is absent, since each assignment sits
        /// behind a HasField check.
        /// </summary>
        public override void FromJson(JSONObject json)
        {

            // Read without a HasField check, so the outcome for a missing DeviceId depends on
            // GetGuid.
            DeviceId = ApiBase.Helpers.JsonHelper.GetGuid(json, JSON_DEVICE_ID);
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_APP_VERSION))
            {
            
                AppVersion = ApiBase.Helpers.JsonHelper.GetString(json, JSON_APP_VERSION);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_DEVICE_MAKER))
            {
            
                DeviceMaker = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DEVICE_MAKER);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_DEVICE_MODEL_VERSION))
            {
            
                DeviceModelVersion = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DEVICE_MODEL_VERSION);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_MOBILE_OPERATOR))
            {
            
                MobileOperator = ApiBase.Helpers.JsonHelper.GetString(json, JSON_MOBILE_OPERATOR);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_PLATFORM_VERSION))
            {
            
                PlatformVersion = ApiBase.Helpers.JsonHelper.GetString(json, JSON_PLATFORM_VERSION);
            
            }
            
        }

        public override JSONObject ToJson()
        {
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);

			
                // Written even when never set, so a new model emits the default Guid under
                // DeviceId.
                json.AddField(JSON_DEVICE_ID, ApiBase.Helpers.JsonHelper.format(DeviceId));
				
            // Null strings are skipped so their key is absent, which matches the HasField checks
            // in FromJson.
            if (!(AppVersion == null))
            {
                json.AddField(JSON_APP_VERSION, ApiBase.Helpers.JsonHelper.format(AppVersion));
            }
            
            if (!(DeviceMaker == null))
            {
                json.AddField(JSON_DEVICE_MAKER, ApiBase.Helpers.JsonHelper.format(DeviceMaker));
            }
            
            if (!(DeviceModelVersion == null))
            {
                json.AddField(JSON_DEVICE_MODEL_VERSION, ApiBase.Helpers.JsonHelper.format(DeviceModelVersion));
            }
            
            if (!(MobileOperator == null))
            {
                json.AddField(JSON_MOBILE_OPERATOR, ApiBase.Helpers.JsonHelper.format(MobileOperator));
            }
            
            if (!(PlatformVersion == null))
            {
                json.AddField(JSON_PLATFORM_VERSION, ApiBase.Helpers.JsonHelper.format(PlatformVersion));
            }
            
            return json;
        }

        #region Static Methods
        /// <summary>
        /// Requires a non-null list; each element's ToJson output is appended in list order.
        /// </summary>
        public static JSONObject ToJsonArray(List<DeviceConfigurationModel> models)
        {
            JSONObject jsonArray = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jsonArray.Add(models[i].ToJson());
            }
            return jsonArray;
        }

        /// <summary>
        /// Reads array.list, so the argument must carry a list; each element becomes a new
        /// DeviceConfigurationModel.
        /// </summary>
        public static List<DeviceConfigurationModel> FromJsonArray(JSONObject array)
        {
            List<DeviceConfigurationModel> models = new List<DeviceConfigurationModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new DeviceConfigurationModel(array.list[i]));
            }
            return models;
        }
        #endregion
        #endregion
        #endregion
    }
}
