/*
 * Holds a setup configuration and converts it to and from JSONObject trees through JsonHelper,
 * with one JSON key constant per property. Field initializers supply the defaults. The JSON
 * constructor then calls FromJson, which overwrites a value only when its key is present, except
 * for a few keys that it reads unconditionally. ToJson mirrors this: those same properties are
 * always written and the rest only when non-null, while nested models and lists are handed to
 * their own ToJson or constructors. The static helpers map whole arrays to and from lists of the
 * concrete SetupModel subclass.
 */
using System;
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using System.Linq;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using ApiBase.Base;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Class SetupModel.
	/// </summary>
	[System.Serializable]
	public abstract class SetupModelGenerated : ApiBase.Base.ModelBase
	{
		/// <summary>
		/// Each constant is the exact key that FromJson reads and ToJson writes for one property,
		/// so changing a string changes the JSON format in both directions and stops JSON that uses
		/// the old key from being read.
		/// </summary>
		private const string JSON_BACKEND = "Backend";
		private const string JSON_U_R_L = "URL";
		private const string JSON_TEST_MODE = "TestMode";
		private const string JSON_EXTENDED_TRACKING = "ExtendedTracking";
		private const string JSON_SHOW_LOGO = "ShowLogo";
		private const string JSON_LOGO = "Logo";
		private const string JSON_DAYS_TO_KEEP = "DaysToKeep";
		private const string JSON_DOWNLOAD_MODE = "DownloadMode";
		private const string JSON_MINIMUM_DOWNLOAD_SIZE = "MinimumDownloadSize";
		private const string JSON_UPDATE_MESSAGE = "UpdateMessage";
		private const string JSON_EXPERIENCE_GROUPS = "ExperienceGroups";
		private const string JSON_EXPERIENCES = "Experiences";
		private const string JSON_CLOUD_CONFIGURATION = "CloudConfiguration";
		private const string JSON_APP_IDENTIFIER = "AppIdentifier";
		private const string JSON_API_KEY = "ApiKey";
		private const string JSON_USERNAME = "Username";

		private const string JSON_ENVIRONMENT = "Environment";
		private const string JSON_EXPERIENCE_CONFIGURATION_MODE = "ExperienceConfigurationMode";
		private const string JSON_NEXT_CONTENT_IMAGE_PATH = "NextContentImagePath";
		private const string JSON_DEFAULT_SHARE_TEXT = "DefaultShareText";
		private const string JSON_YES_I_LIKE_SIGNATURE = "YesILikeSignature";
		private const string JSON_YES_I_LIKE_ENABLED = "YesILikeEnabled";
		private const string JSON_GALLERY_CONFIGURATION = "GalleryConfiguration";
		private const string JSON_EXPERIENCE_SETS = "ExperienceSets";
		private const string JSON_EXPERIENCE_GROUP_SETS = "ExperienceGroupSets";
		private const string JSON_U_I_CONFIGURATION = "UIConfiguration";
		private const string JSON_DEVICE_CONFIGURATION = "DeviceConfiguration";
		private const string JSON_BEHAVIOR_CONFIGURATION = "BehaviorConfiguration";

		/// <summary>
		/// Leaves every field at its initializer default: Lansato backend, TestMode false, tracking
		/// on, logo shown, 30 days, 1048576 bytes, Live mode.
		/// </summary>
		public SetupModelGenerated()
		{
		}
		/// <summary>
		/// C# runs the field initializers before this body, so FromJson starts from the defaults,
		/// and any key it checks with HasField and finds missing leaves that default in place;
		/// because FromJson is virtual, an override in a subclass would run here before the
		/// subclass constructor body.
		/// </summary>
		public SetupModelGenerated(JSONObject json)
		{
			this.FromJson(json);
		}

		/// <summary>
		/// FromJson assigns Backend without a HasField check, so this Lansato default only lasts
		/// until FromJson runs; for JSON that lacks the key, the value comes from whatever
		/// JsonHelper.GetInt returns.
		/// </summary>
		private BackendType _Backend = BackendType.Lansato;
		public virtual BackendType Backend
		{
			get
			{
				return _Backend;
			}
			set
			{
				_Backend = value;
			}
		}

		private string _URL;
		public virtual string URL
		{
			get
			{
				return _URL;
			}
			set
			{
				_URL = value;
			}
		}

		/// <summary>
		/// Nullable, yet ToJson skips a null TestMode and FromJson then keeps the initializer, so a
		/// null value written out and read into a new object comes back as false, not null.
		/// </summary>
		private bool? _TestMode = false;
		public virtual bool? TestMode
		{
			get
			{
				return _TestMode;
			}
			set
			{
				_TestMode = value;
			}
		}

		private bool? _ExtendedTracking = true;
		public virtual bool? ExtendedTracking
		{
			get
			{
				return _ExtendedTracking;
			}
			set
			{
				_ExtendedTracking = value;
			}
		}

		/// <summary>
		/// Unlike TestMode this is a plain bool, and both FromJson and ToJson handle it
		/// unconditionally, so the true default is replaced on every read.
		/// </summary>
		private bool _ShowLogo = true;
		public virtual bool ShowLogo
		{
			get
			{
				return _ShowLogo;
			}
			set
			{
				_ShowLogo = value;
			}
		}

		private string _Logo;
		public virtual string Logo
		{
			get
			{
				return _Logo;
			}
			set
			{
				_Logo = value;
			}
		}

		/// <summary>
		/// A null DaysToKeep is left out by ToJson and comes back as 30 after FromJson on a new
		/// object.
		/// </summary>
		private int? _DaysToKeep = 30;
		public virtual int? DaysToKeep
		{
			get
			{
				return _DaysToKeep;
			}
			set
			{
				_DaysToKeep = value;
			}
		}

		/// <summary>
		/// There is no initializer, so before FromJson runs this holds the DownloadModeType value
		/// whose underlying number is 0.
		/// </summary>
		private DownloadModeType _DownloadMode;
		public virtual DownloadModeType DownloadMode
		{
			get
			{
				return _DownloadMode;
			}
			set
			{
				_DownloadMode = value;
			}
		}

		/// <summary>
		/// Casting the first operand makes the multiplication run in long; FromJson replaces this
		/// value on every read, since its key is not checked with HasField.
		/// </summary>
		private long _MinimumDownloadSize = (long)1024 * 1024;
		public virtual long MinimumDownloadSize
		{
			get
			{
				return _MinimumDownloadSize;
			}
			set
			{
				_MinimumDownloadSize = value;
			}
		}

		private string _UpdateMessage;
		public virtual string UpdateMessage
		{
			get
			{
				return _UpdateMessage;
			}
			set
			{
				_UpdateMessage = value;
			}
		}

		/// <summary>
		/// Null until the key is present; FromJson then assigns the list returned by GetLongList,
		/// replacing any earlier list rather than adding to it.
		/// </summary>
		private List<long> _ExperienceGroups;
		public virtual List<long> ExperienceGroups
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

		private List<long> _Experiences;
		public virtual List<long> Experiences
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

		private string _CloudConfiguration;
		public virtual string CloudConfiguration
		{
			get
			{
				return _CloudConfiguration;
			}
			set
			{
				_CloudConfiguration = value;
			}
		}

		/// <summary>
		/// AppIdentifier and ApiKey are among the properties that FromJson reads and ToJson writes
		/// without a presence or null check.
		/// </summary>
		private string _AppIdentifier;
		public virtual string AppIdentifier
		{
			get
			{
				return _AppIdentifier;
			}
			set
			{
				_AppIdentifier = value;
			}
		}

		private string _ApiKey;
		public virtual string ApiKey
		{
			get
			{
				return _ApiKey;
			}
			set
			{
				_ApiKey = value;
			}
		}

		private string _Username;
		public virtual string Username
		{
			get
			{
				return _Username;
			}
			set
			{
				_Username = value;
			}
		}

		private string _Environment;
		public virtual string Environment
		{
			get
			{
				return _Environment;
			}
			set
			{
				_Environment = value;
			}
		}

		/// <summary>
		/// The Live default is overwritten on every FromJson call, because its key is read without
		/// HasField.
		/// </summary>
		private ExperienceConfigurationModeType _ExperienceConfigurationMode = ExperienceConfigurationModeType.Live;
		public virtual ExperienceConfigurationModeType ExperienceConfigurationMode
		{
			get
			{
				return _ExperienceConfigurationMode;
			}
			set
			{
				_ExperienceConfigurationMode = value;
			}
		}

		private string _NextContentImagePath;
		public virtual string NextContentImagePath
		{
			get
			{
				return _NextContentImagePath;
			}
			set
			{
				_NextContentImagePath = value;
			}
		}

		private string _DefaultShareText;
		public virtual string DefaultShareText
		{
			get
			{
				return _DefaultShareText;
			}
			set
			{
				_DefaultShareText = value;
			}
		}

		private string _YesILikeSignature;
		public virtual string YesILikeSignature
		{
			get
			{
				return _YesILikeSignature;
			}
			set
			{
				_YesILikeSignature = value;
			}
		}


		/// <summary>
		/// Same round trip as TestMode but with a true default: setting this to null, then going
		/// through ToJson and FromJson on a new object, gives true.
		/// </summary>
		private bool? _YesILikeEnabled = true;
		public virtual bool? YesILikeEnabled
		{
			get
			{
				return _YesILikeEnabled;
			}
			set
			{
				_YesILikeEnabled = value;
			}
		}

		/// <summary>
		/// Nested models stay null unless their key is present; FromJson builds them from the
		/// matching sub-object, and ToJson writes them only when they are non-null.
		/// </summary>
		private GalleryConfigurationModel _GalleryConfiguration;
		public virtual GalleryConfigurationModel GalleryConfiguration
		{
			get
			{
				return _GalleryConfiguration;
			}
			set
			{
				_GalleryConfiguration = value;
			}
		}

		/// <summary>
		/// ExperienceSets and ExperienceGroupSets share the element type ExperienceSetModel and are
		/// parsed and written by identical loops.
		/// </summary>
		private List<ExperienceSetModel> _ExperienceSets;
		public virtual List<ExperienceSetModel> ExperienceSets
		{
			get
			{
				return _ExperienceSets;
			}
			set
			{
				_ExperienceSets = value;
			}
		}

		private List<ExperienceSetModel> _ExperienceGroupSets;
		public virtual List<ExperienceSetModel> ExperienceGroupSets
		{
			get
			{
				return _ExperienceGroupSets;
			}
			set
			{
				_ExperienceGroupSets = value;
			}
		}

		private UIConfigurationModel _UIConfiguration;
		public virtual UIConfigurationModel UIConfiguration
		{
			get
			{
				return _UIConfiguration;
			}
			set
			{
				_UIConfiguration = value;
			}
		}

		private DeviceConfigurationModel _DeviceConfiguration;
		public virtual DeviceConfigurationModel DeviceConfiguration
		{
			get
			{
				return _DeviceConfiguration;
			}
			set
			{
				_DeviceConfiguration = value;
			}
		}

		private BehaviorConfigurationModel _BehaviorConfiguration;
		public virtual BehaviorConfigurationModel BehaviorConfiguration
		{
			get
			{
				return _BehaviorConfiguration;
			}
			set
			{
				_BehaviorConfiguration = value;
			}
		}

		/// <summary>
		/// Reads the properties in declaration order. Backend, ShowLogo, DownloadMode,
		/// MinimumDownloadSize, AppIdentifier, ApiKey and ExperienceConfigurationMode are assigned
		/// on every call; all others are assigned only when HasField finds their key, so calling
		/// FromJson on an object that already holds data keeps the old values for absent keys.
		/// </summary>
		public override void FromJson(JSONObject json)
		{
			// The int is cast straight to BackendType; a C# enum cast accepts any number, so a
			// value with no named member is stored as is.
			this.Backend = (BackendType)JsonHelper.GetInt(json, JSON_BACKEND);

			if (JsonHelper.HasField(json, JSON_U_R_L))
				this.URL = JsonHelper.GetString(json, JSON_U_R_L);



			if (JsonHelper.HasField(json, JSON_TEST_MODE))
				this.TestMode = JsonHelper.GetBool(json, JSON_TEST_MODE);



			if (JsonHelper.HasField(json, JSON_EXTENDED_TRACKING))
				this.ExtendedTracking = JsonHelper.GetBool(json, JSON_EXTENDED_TRACKING);

			this.ShowLogo = JsonHelper.GetBool(json, JSON_SHOW_LOGO);

			if (JsonHelper.HasField(json, JSON_LOGO))
				this.Logo = JsonHelper.GetString(json, JSON_LOGO);



			if (JsonHelper.HasField(json, JSON_DAYS_TO_KEEP))
				this.DaysToKeep = JsonHelper.GetInt(json, JSON_DAYS_TO_KEEP);

			// Same unchecked int-to-enum cast as Backend, applied whether or not the key exists.
			this.DownloadMode = (DownloadModeType)JsonHelper.GetInt(json, JSON_DOWNLOAD_MODE);

			this.MinimumDownloadSize = JsonHelper.GetLong(json, JSON_MINIMUM_DOWNLOAD_SIZE);

			if (JsonHelper.HasField(json, JSON_UPDATE_MESSAGE))
				this.UpdateMessage = JsonHelper.GetString(json, JSON_UPDATE_MESSAGE);

			if (JsonHelper.HasField(json, JSON_EXPERIENCE_GROUPS))
				this.ExperienceGroups = JsonHelper.GetLongList(json, JSON_EXPERIENCE_GROUPS);

			if (JsonHelper.HasField(json, JSON_EXPERIENCES))
				this.Experiences = JsonHelper.GetLongList(json, JSON_EXPERIENCES);

			if (JsonHelper.HasField(json, JSON_CLOUD_CONFIGURATION))
				this.CloudConfiguration = JsonHelper.GetString(json, JSON_CLOUD_CONFIGURATION);

			this.AppIdentifier = JsonHelper.GetString(json, JSON_APP_IDENTIFIER);

			this.ApiKey = JsonHelper.GetString(json, JSON_API_KEY);

			if (JsonHelper.HasField(json, JSON_USERNAME))
				this.Username = JsonHelper.GetString(json, JSON_USERNAME);

			if (JsonHelper.HasField(json, JSON_ENVIRONMENT))
				this.Environment = JsonHelper.GetString(json, JSON_ENVIRONMENT);

			// Read like Backend: unconditional, with an unchecked cast from int.
			this.ExperienceConfigurationMode = (ExperienceConfigurationModeType)JsonHelper.GetInt(json, JSON_EXPERIENCE_CONFIGURATION_MODE);

			if (JsonHelper.HasField(json, JSON_NEXT_CONTENT_IMAGE_PATH))
				this.NextContentImagePath = JsonHelper.GetString(json, JSON_NEXT_CONTENT_IMAGE_PATH);

			if (JsonHelper.HasField(json, JSON_DEFAULT_SHARE_TEXT))
				this.DefaultShareText = JsonHelper.GetString(json, JSON_DEFAULT_SHARE_TEXT);
			if (JsonHelper.HasField(json, JSON_YES_I_LIKE_SIGNATURE))
				this.YesILikeSignature = JsonHelper.GetString(json, JSON_YES_I_LIKE_SIGNATURE);
			if (JsonHelper.HasField(json, JSON_YES_I_LIKE_ENABLED))
				this.YesILikeEnabled = JsonHelper.GetBool(json, JSON_YES_I_LIKE_ENABLED);

			// The constructor receives only the sub-object under this key, so the nested model
			// parses its own fields.
			if (JsonHelper.HasField(json, JSON_GALLERY_CONFIGURATION))
				this.GalleryConfiguration = new GalleryConfigurationModel(json.GetField(JSON_GALLERY_CONFIGURATION));

			// A new list is created each time the key is present, so a repeated FromJson replaces
			// earlier sets instead of appending to them; elements keep the array's order.
			if (JsonHelper.HasField(json, JSON_EXPERIENCE_SETS))
			{
				var arrayJson = json.GetField(JSON_EXPERIENCE_SETS);
				this.ExperienceSets = new List<ExperienceSetModel>();
				for (int i = 0; i < arrayJson.list.Count; i++) {
					this.ExperienceSets.Add(new ExperienceSetModel(arrayJson.list[i]));
				}
			}

			if (JsonHelper.HasField(json, JSON_EXPERIENCE_GROUP_SETS))
			{
				var arrayJson = json.GetField(JSON_EXPERIENCE_GROUP_SETS);
				this.ExperienceGroupSets = new List<ExperienceSetModel>();
				for (int i = 0; i < arrayJson.list.Count; i++) {
					this.ExperienceGroupSets.Add(new ExperienceSetModel(arrayJson.list[i]));
				}
			}

			if (JsonHelper.HasField(json, JSON_U_I_CONFIGURATION))
				this.UIConfiguration = new UIConfigurationModel(json.GetField(JSON_U_I_CONFIGURATION));

			if (JsonHelper.HasField(json, JSON_DEVICE_CONFIGURATION))
				this.DeviceConfiguration = new DeviceConfigurationModel(json.GetField(JSON_DEVICE_CONFIGURATION));

			if (JsonHelper.HasField(json, JSON_BEHAVIOR_CONFIGURATION))
				this.BehaviorConfiguration = new BehaviorConfigurationModel(json.GetField(JSON_BEHAVIOR_CONFIGURATION));
		}
		
		/// <summary>
		/// Builds a new OBJECT node that always gets the seven keys FromJson reads unconditionally,
		/// and gets each other key only when its property is non-null, so to a reader an absent key
		/// and a null value look the same.
		/// </summary>
		public override JSONObject ToJson()
		{
			JSONObject data = new JSONObject(JSONObject.Type.OBJECT);

			data.AddField(JSON_BACKEND, JsonHelper.format(this.Backend));

			if (this.URL != null)
				data.AddField(JSON_U_R_L, JsonHelper.format(this.URL));

			// The null check guards .Value, which throws InvalidOperationException on a bool? that
			// has no value.
			if (this.TestMode != null)
				data.AddField(JSON_TEST_MODE, JsonHelper.format(this.TestMode.Value));

			if (this.ExtendedTracking != null)
				data.AddField(JSON_EXTENDED_TRACKING, JsonHelper.format(this.ExtendedTracking.Value));

			data.AddField(JSON_SHOW_LOGO, JsonHelper.format(this.ShowLogo));

			if (this.Logo != null)
				data.AddField(JSON_LOGO, JsonHelper.format(this.Logo));

			if (this.DaysToKeep != null)
				data.AddField(JSON_DAYS_TO_KEEP, JsonHelper.format(this.DaysToKeep.Value));
			data.AddField(JSON_DOWNLOAD_MODE, JsonHelper.format(this.DownloadMode));

			data.AddField(JSON_MINIMUM_DOWNLOAD_SIZE, JsonHelper.format(this.MinimumDownloadSize));

			if (this.UpdateMessage != null)
				data.AddField(JSON_UPDATE_MESSAGE, JsonHelper.format(this.UpdateMessage));

			// Each id goes into the array as a whole number.
			if (this.ExperienceGroups != null) {
				var json_ExperienceGroups = new JSONObject(JSONObject.Type.ARRAY);
				for(int i = 0; i < ExperienceGroups.Count; i++) {
					json_ExperienceGroups.Add(JsonHelper.format(ExperienceGroups[i]));
				}
				data.AddField(JSON_EXPERIENCE_GROUPS, json_ExperienceGroups);
			}

			// Same as ExperienceGroups; a null list is left out, while an empty list is written
			// as an empty array.
			if (this.Experiences != null) {
				var json_Experiences = new JSONObject(JSONObject.Type.ARRAY);
				for(int i = 0; i < Experiences.Count; i++) {
					json_Experiences.Add(JsonHelper.format(Experiences[i]));
				}
				data.AddField(JSON_EXPERIENCES, json_Experiences);
			}

			if (this.CloudConfiguration != null)
				data.AddField(JSON_CLOUD_CONFIGURATION, JsonHelper.format(this.CloudConfiguration));

			// Added even when null; what is written in that case depends on JsonHelper.format.
			data.AddField(JSON_APP_IDENTIFIER, JsonHelper.format(this.AppIdentifier));

			data.AddField(JSON_API_KEY, JsonHelper.format(this.ApiKey));

			if (this.Username != null)
				data.AddField(JSON_USERNAME, JsonHelper.format(this.Username));

			if (this.Environment != null)
				data.AddField(JSON_ENVIRONMENT, JsonHelper.format(this.Environment));

			data.AddField(JSON_EXPERIENCE_CONFIGURATION_MODE, JsonHelper.format(this.ExperienceConfigurationMode));

			if (this.NextContentImagePath != null)
				data.AddField(JSON_NEXT_CONTENT_IMAGE_PATH, JsonHelper.format(this.NextContentImagePath));

			if (this.DefaultShareText != null)
				data.AddField(JSON_DEFAULT_SHARE_TEXT, JsonHelper.format(this.DefaultShareText));
			if (this.YesILikeSignature != null)
				data.AddField(JSON_YES_I_LIKE_SIGNATURE, JsonHelper.format(this.YesILikeSignature));
			if (this.YesILikeEnabled != null)
				data.AddField(JSON_YES_I_LIKE_ENABLED, JsonHelper.format(this.YesILikeEnabled.Value));

			// Nested models serialize themselves, so their keys and null rules come from their own
			// ToJson.
			if (this.GalleryConfiguration != null)
				data.AddField(JSON_GALLERY_CONFIGURATION, this.GalleryConfiguration.ToJson());

			// Elements are written by their own ToJson in list order, with the same null and empty
			// handling as the id lists above.
			if (this.ExperienceSets != null) {
				var json_ExperienceSets = new JSONObject(JSONObject.Type.ARRAY);
				for(int i = 0; i < ExperienceSets.Count; i++) {
					json_ExperienceSets.Add(ExperienceSets[i].ToJson());
				}
				data.AddField(JSON_EXPERIENCE_SETS, json_ExperienceSets);
			}

			if (this.ExperienceGroupSets != null) {
				var json_ExperienceGroupSets = new JSONObject(JSONObject.Type.ARRAY);
				for(int i = 0; i < ExperienceGroupSets.Count; i++) {
					json_ExperienceGroupSets.Add(ExperienceGroupSets[i].ToJson());
				}
				data.AddField(JSON_EXPERIENCE_GROUP_SETS, json_ExperienceGroupSets);
			}

			if (this.UIConfiguration != null)
				data.AddField(JSON_U_I_CONFIGURATION, this.UIConfiguration.ToJson());

			if (this.DeviceConfiguration != null)
				data.AddField(JSON_DEVICE_CONFIGURATION, this.DeviceConfiguration.ToJson());

			if (this.BehaviorConfiguration != null)
				data.AddField(JSON_BEHAVIOR_CONFIGURATION, this.BehaviorConfiguration.ToJson());

			return data;
		}


		/// <summary>
		/// Convert a list of models to a json array
		/// </summary>
		public static JSONObject ToJsonArray(List<SetupModel> models)
		{
			// Order of models is kept; an empty list gives an empty JSON array with no elements
			// added.
			var array = new JSONObject(JSONObject.Type.ARRAY);
			for (var i = 0; i < models.Count; i++)
				array.Add(models[i].ToJson());
			return array;
		}

		/// <summary>
		/// Convert from json array to list of models
		/// </summary>
		public static List<SetupModel> FromJsonArray(JSONObject array)
		{
			// Each element of array.list becomes a SetupModel through its JSON constructor, so
			// every item passes through FromJson with defaults for missing keys; the result keeps
			// the array's order.
			var models = new List<SetupModel>();
			for (var i = 0; i < array.list.Count; i++)
				models.Add(new SetupModel(array.list[i]));
			return models;
		}

	}
}
