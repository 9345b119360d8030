  /*
   * Holds one configuration record (optional mode enums, identifiers, strings and a nested
   * transformation) and converts it to and from a JSONObject. Each property has a private backing
   * field, and many fields start with a default value. FromJson overwrites only the properties
   * whose key is present, so absent keys leave those defaults, or earlier values, in place. ToJson
   * writes back each property that is set and skips nulls, except CameraMode, which is read and
   * written with no presence check. The static array helpers map a JSON array to a list of the
   * concrete ConfigSDKModel subclass and back, element by element in order.
   */
  using System;
  using System.Collections.Generic;
  using System.Text;
  using ApiBase.Base;
  using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
  using ApiBase.Helpers;
  using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
  namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
  {
    #region Model: ConfigSDKModel
    /// <summary>
    /// Auto generated model class.
    /// 
    /// To add/customize additional methods place them on the ConfigSDKModel subclass.
    /// </summary>
  [Serializable]
  public abstract class ConfigSDKModelGenerated : ModelBase
  {
      #region fields json name for reader/writer

      /// <summary>
      /// FromJson and ToJson share these key strings, so changing one changes both the key expected
      /// on input and the key written on output.
      /// </summary>
      private const string JSON_NAVIGATOR_MODE = "NavigatorMode";
      private const string JSON_SKIN_CHOOSER_MODE = "SkinChooserMode";
      private const string JSON_ORIENTATION_MODE = "OrientationMode";
      private const string JSON_ACTIVATION_MODE = "ActivationMode";
      private const string JSON_JUMP_TO_FRONT_TRANSFORMATION = "JumpToFrontTransformation";
      private const string JSON_CAMERA_MODE = "CameraMode";
      private const string JSON_BACKGROUND_M_C_ID = "BackgroundMCId";
      private const string JSON_TIME_TO_LIVE_MILLIS = "TimeToLiveMillis";
      private const string JSON_ANIMATION_KEY = "AnimationKey";
      private const string JSON_GALLERY_MODE = "GalleryMode";
      private const string JSON_GALLERY_GROUP = "GalleryGroup";
      private const string JSON_CONFIG_MODE = "ConfigMode";
      private const string JSON_YES_I_LIKE_MODE = "YesILikeMode";
      private const string JSON_SHARE_LOCATION = "ShareLocation";
      private const string JSON_SHARE_IMAGE = "ShareImage";
      private const string JSON_SHARE_TEXT = "ShareText";
      private const string JSON_FINISH_MODE = "FinishMode";
      private const string JSON_FINISH_EVENT = "FinishEvent";
      private const string JSON_FINISH_EVENT_OBJECT_ID = "FinishEventObjectId";
      private const string JSON_START_MODE = "StartMode";
      private const string JSON_EXTENDED_TRACKING_MODE = "ExtendedTrackingMode";

      #endregion

      #region fields

      /// <summary>
      /// Null means unset: ToJson leaves the key out, and FromJson leaves the field null when the
      /// key is absent.
      /// </summary>
      private Nullable<NavigatorModeType> _NavigatorMode = null;

      private Nullable<SkinChooserModeType> _SkinChooserMode = null;

      private Nullable<OrientationModeType> _OrientationMode = null;

      /// <summary>
      /// Starts as HideOnLost, so a model read from JSON without an ActivationMode key still
      /// reports HideOnLost. If it is set to null, ToJson omits the key, and reading that output
      /// back yields HideOnLost again rather than null.
      /// </summary>
      private Nullable<ActivationModeType> _ActivationMode = ActivationModeType.HideOnLost;

      /// <summary>
      /// Stays null unless set or read from JSON, and ToJson writes it only when it is non-null.
      /// </summary>
      private TransformationSDKModel _JumpToFrontTransformation;

      /// <summary>
      /// This field is not nullable, so it holds the enum's zero value until assigned, and ToJson
      /// writes it on every call.
      /// </summary>
      private CameraModeType _CameraMode;

      /// <summary>
      /// Nullable long read with GetLong, so values beyond the int range are kept.
      /// </summary>
      private Nullable<long> _BackgroundMCId = null;

      private Nullable<int> _TimeToLiveMillis = null;

      /// <summary>
      /// Strings stay null until set. ToJson skips a null string but writes any non-null one,
      /// including an empty string.
      /// </summary>
      private string _AnimationKey;

      private Nullable<GalleryModeType> _GalleryMode = null;

      private string _GalleryGroup;

      /// <summary>
      /// Like ActivationMode, every nullable enum field from here down starts non-null, so a fresh
      /// model's ToJson already contains their keys unless they are set to null.
      /// </summary>
      private Nullable<ConfigModeType> _ConfigMode = ConfigModeType.Default;

      private Nullable<YesILikeModeType> _YesILikeMode = YesILikeModeType.Disabled;

      private Nullable<ShareLocationType> _ShareLocation = ShareLocationType.Enabled;

      private Nullable<ShareImageType> _ShareImage = ShareImageType.Enabled;

      private string _ShareText;

      private Nullable<FinishModeType> _FinishMode = FinishModeType.Continue;

      private Nullable<FinishEventType> _FinishEvent = FinishEventType.None;

      private string _FinishEventObjectId;

      private Nullable<StartModeType> _StartMode = StartModeType.Activated;

      private Nullable<ExtendedTrackingModeType> _ExtendedTrackingMode = ExtendedTrackingModeType.Enabled;
      #endregion

      #region Constructors
      public ConfigSDKModelGenerated() 
      {
        
      }
      /// <summary>
      /// Field initializers have applied the defaults before FromJson runs, so keys missing from
      /// the JSON keep them.
      /// </summary>
      public ConfigSDKModelGenerated(JSONObject json)
      {
          FromJson(json);
      }
      #endregion

      #region Properties
      /// <summary>
      /// The properties are virtual, and FromJson and ToJson go through them rather than the
      /// fields, so an override in ConfigSDKModel also changes what is read and written.
      /// </summary>
      public virtual Nullable<NavigatorModeType> NavigatorMode
      {
          get { return _NavigatorMode; }
          set { _NavigatorMode = value; }
      }
      public virtual Nullable<SkinChooserModeType> SkinChooserMode
      {
          get { return _SkinChooserMode; }
          set { _SkinChooserMode = value; }
      }
      public virtual Nullable<OrientationModeType> OrientationMode
      {
          get { return _OrientationMode; }
          set { _OrientationMode = value; }
      }
      public virtual Nullable<ActivationModeType> ActivationMode
      {
          get { return _ActivationMode; }
          set { _ActivationMode = value; }
      }
      public virtual TransformationSDKModel JumpToFrontTransformation
      {
          get { return _JumpToFrontTransformation; }
          set { _JumpToFrontTransformation = value; }
      }
      public virtual CameraModeType CameraMode
      {
          get { return _CameraMode; }
          set { _CameraMode = value; }
      }
      public virtual Nullable<long> BackgroundMCId
      {
          get { return _BackgroundMCId; }
          set { _BackgroundMCId = value; }
      }
      public virtual Nullable<int> TimeToLiveMillis
      {
          get { return _TimeToLiveMillis; }
          set { _TimeToLiveMillis = value; }
      }
      public virtual string AnimationKey
      {
          get { return _AnimationKey; }
          set { _AnimationKey = value; }
      }
      public virtual Nullable<GalleryModeType> GalleryMode
      {
          get { return _GalleryMode; }
          set { _GalleryMode = value; }
      }
      public virtual string GalleryGroup
      {
          get { return _GalleryGroup; }
          set { _GalleryGroup = value; }
      }
      public virtual Nullable<ConfigModeType> ConfigMode
      {
          get { return _ConfigMode; }
          set { _ConfigMode = value; }
      }
      public virtual Nullable<YesILikeModeType> YesILikeMode
      {
          get { return _YesILikeMode; }
          set { _YesILikeMode = value; }
      }
      public virtual Nullable<ShareLocationType> ShareLocation
      {
          get { return _ShareLocation; }
          set { _ShareLocation = value; }
      }
      public virtual Nullable<ShareImageType> ShareImage
      {
          get { return _ShareImage; }
          set { _ShareImage = value; }
      }
      public virtual string ShareText
      {
          get { return _ShareText; }
          set { _ShareText = value; }
      }
      public virtual Nullable<FinishModeType> FinishMode
      {
          get { return _FinishMode; }
          set { _FinishMode = value; }
      }
      public virtual Nullable<FinishEventType> FinishEvent
      {
          get { return _FinishEvent; }
          set { _FinishEvent = value; }
      }
      public virtual string FinishEventObjectId
      {
          get { return _FinishEventObjectId; }
          set { _FinishEventObjectId = value; }
      }
      public virtual Nullable<StartModeType> StartMode
      {
          get { return _StartMode; }
          set { _StartMode = value; }
      }
      public virtual Nullable<ExtendedTrackingModeType> ExtendedTrackingMode
      {
          get { return _ExtendedTrackingMode; }
          set { _ExtendedTrackingMode = value; }
      }
      #endregion


      #region Json: FromJson/ToJson
      /// <summary>
      /// Each optional key is read only when JsonHelper.HasField reports it, so a partial object
      /// updates just those properties, and calling this on an existing instance merges rather than
      /// resets. Integers are cast straight to the enum type, so a number with no matching member,
      /// such as 99, is stored unchanged as that enum value.
      /// </summary>
      public override void FromJson(JSONObject json)
      {
        if (JsonHelper.HasField(json, JSON_NAVIGATOR_MODE))
        {
          NavigatorMode = (NavigatorModeType)JsonHelper.GetInt(json, JSON_NAVIGATOR_MODE);
        }
        if (JsonHelper.HasField(json, JSON_SKIN_CHOOSER_MODE))
        {
          SkinChooserMode = (SkinChooserModeType)JsonHelper.GetInt(json, JSON_SKIN_CHOOSER_MODE);
        }
        if (JsonHelper.HasField(json, JSON_ORIENTATION_MODE))
        {
          OrientationMode = (OrientationModeType)JsonHelper.GetInt(json, JSON_ORIENTATION_MODE);
        }
        if (JsonHelper.HasField(json, JSON_ACTIVATION_MODE))
        {
          ActivationMode = (ActivationModeType)JsonHelper.GetInt(json, JSON_ACTIVATION_MODE);
        }
        if (JsonHelper.HasField(json, JSON_JUMP_TO_FRONT_TRANSFORMATION))
        {
          // The nested object goes to TransformationSDKModel's JSON constructor, which replaces
          // any previous instance instead of updating it.
          JumpToFrontTransformation = new TransformationSDKModel(json.GetField(JSON_JUMP_TO_FRONT_TRANSFORMATION));
        }
        // Unlike every other key here, this one is read without a presence check, so CameraMode is
        // assigned on each call with whatever JsonHelper.GetInt yields for the key.
        CameraMode = (CameraModeType)JsonHelper.GetInt(json, JSON_CAMERA_MODE);
        if (JsonHelper.HasField(json, JSON_BACKGROUND_M_C_ID))
        {
          BackgroundMCId = JsonHelper.GetLong(json, JSON_BACKGROUND_M_C_ID);
        }
        if (JsonHelper.HasField(json, JSON_TIME_TO_LIVE_MILLIS))
        {
          TimeToLiveMillis = JsonHelper.GetInt(json, JSON_TIME_TO_LIVE_MILLIS);
        }
        if (JsonHelper.HasField(json, JSON_ANIMATION_KEY))
        {
          AnimationKey = JsonHelper.GetString(json, JSON_ANIMATION_KEY);
        }
        if (JsonHelper.HasField(json, JSON_GALLERY_MODE))
        {
          GalleryMode = (GalleryModeType)JsonHelper.GetInt(json, JSON_GALLERY_MODE);
        }
        if (JsonHelper.HasField(json, JSON_GALLERY_GROUP))
        {
          GalleryGroup = JsonHelper.GetString(json, JSON_GALLERY_GROUP);
        }
        if (JsonHelper.HasField(json, JSON_CONFIG_MODE))
        {
          ConfigMode = (ConfigModeType)JsonHelper.GetInt(json, JSON_CONFIG_MODE);
        }
        if (JsonHelper.HasField(json, JSON_YES_I_LIKE_MODE))
        {
          YesILikeMode = (YesILikeModeType)JsonHelper.GetInt(json, JSON_YES_I_LIKE_MODE);
        }
        if (JsonHelper.HasField(json, JSON_SHARE_LOCATION))
        {
          ShareLocation = (ShareLocationType)JsonHelper.GetInt(json, JSON_SHARE_LOCATION);
        }
        if (JsonHelper.HasField(json, JSON_SHARE_IMAGE))
        {
          ShareImage = (ShareImageType)JsonHelper.GetInt(json, JSON_SHARE_IMAGE);
        }
        if (JsonHelper.HasField(json, JSON_SHARE_TEXT))
        {
          ShareText = JsonHelper.GetString(json, JSON_SHARE_TEXT);
        }
        if (JsonHelper.HasField(json, JSON_FINISH_MODE))
        {
          FinishMode = (FinishModeType)JsonHelper.GetInt(json, JSON_FINISH_MODE);
        }
        if (JsonHelper.HasField(json, JSON_FINISH_EVENT))
        {
          FinishEvent = (FinishEventType)JsonHelper.GetInt(json, JSON_FINISH_EVENT);
        }
        if (JsonHelper.HasField(json, JSON_FINISH_EVENT_OBJECT_ID))
        {
          FinishEventObjectId = JsonHelper.GetString(json, JSON_FINISH_EVENT_OBJECT_ID);
        }
        if (JsonHelper.HasField(json, JSON_START_MODE))
        {
          StartMode = (StartModeType)JsonHelper.GetInt(json, JSON_START_MODE);
        }
        if (JsonHelper.HasField(json, JSON_EXTENDED_TRACKING_MODE))
        {
          ExtendedTrackingMode = (ExtendedTrackingModeType)JsonHelper.GetInt(json, JSON_EXTENDED_TRACKING_MODE);
        }
      }

      /// <summary>
      /// Builds a new OBJECT on each call and adds keys in the same order as the constants. A null
      /// nullable or reference property is left out instead of being written as null. For example,
      /// a new model writes ten keys: ActivationMode, CameraMode, and the eight defaulted enums
      /// from ConfigMode through ExtendedTrackingMode.
      /// </summary>
      public override JSONObject ToJson()
      {
          JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
          if (NavigatorMode.HasValue) json.AddField(JSON_NAVIGATOR_MODE, JsonHelper.format<NavigatorModeType>(NavigatorMode.Value));
          if (SkinChooserMode.HasValue) json.AddField(JSON_SKIN_CHOOSER_MODE, JsonHelper.format<SkinChooserModeType>(SkinChooserMode.Value));
          if (OrientationMode.HasValue) json.AddField(JSON_ORIENTATION_MODE, JsonHelper.format<OrientationModeType>(OrientationMode.Value));
          if (ActivationMode.HasValue) json.AddField(JSON_ACTIVATION_MODE, JsonHelper.format<ActivationModeType>(ActivationMode.Value));
          // Uses the nested model's own ToJson, so the sub-object's layout is defined by
          // TransformationSDKModel.
          if (JumpToFrontTransformation != null) json.AddField(JSON_JUMP_TO_FRONT_TRANSFORMATION, JumpToFrontTransformation.ToJson());
          // Written with no check, because the property cannot be null.
          json.AddField(JSON_CAMERA_MODE, JsonHelper.format<CameraModeType>(CameraMode));
          if (BackgroundMCId.HasValue) json.AddField(JSON_BACKGROUND_M_C_ID, JsonHelper.format(BackgroundMCId.Value));
          if (TimeToLiveMillis.HasValue) json.AddField(JSON_TIME_TO_LIVE_MILLIS, JsonHelper.format(TimeToLiveMillis.Value));
          if (AnimationKey != null) json.AddField(JSON_ANIMATION_KEY, JsonHelper.format(AnimationKey));
          if (GalleryMode.HasValue) json.AddField(JSON_GALLERY_MODE, JsonHelper.format<GalleryModeType>(GalleryMode.Value));
          if (GalleryGroup != null) json.AddField(JSON_GALLERY_GROUP, JsonHelper.format(GalleryGroup));
          if (ConfigMode.HasValue) json.AddField(JSON_CONFIG_MODE, JsonHelper.format<ConfigModeType>(ConfigMode.Value));
          if (YesILikeMode.HasValue) json.AddField(JSON_YES_I_LIKE_MODE, JsonHelper.format<YesILikeModeType>(YesILikeMode.Value));
          if (ShareLocation.HasValue) json.AddField(JSON_SHARE_LOCATION, JsonHelper.format<ShareLocationType>(ShareLocation.Value));
          if (ShareImage.HasValue) json.AddField(JSON_SHARE_IMAGE, JsonHelper.format<ShareImageType>(ShareImage.Value));
          if (ShareText != null) json.AddField(JSON_SHARE_TEXT, JsonHelper.format(ShareText));
          if (FinishMode.HasValue) json.AddField(JSON_FINISH_MODE, JsonHelper.format<FinishModeType>(FinishMode.Value));
          if (FinishEvent.HasValue) json.AddField(JSON_FINISH_EVENT, JsonHelper.format<FinishEventType>(FinishEvent.Value));
          if (FinishEventObjectId != null) json.AddField(JSON_FINISH_EVENT_OBJECT_ID, JsonHelper.format(FinishEventObjectId));
          if (StartMode.HasValue) json.AddField(JSON_START_MODE, JsonHelper.format<StartModeType>(StartMode.Value));
          if (ExtendedTrackingMode.HasValue) json.AddField(JSON_EXTENDED_TRACKING_MODE, JsonHelper.format<ExtendedTrackingModeType>(ExtendedTrackingMode.Value));

          return json;
      }
      /// <summary>
      /// Items are written in list order. A null list throws NullReferenceException at
      /// models.Count, and an empty list yields an empty array.
      /// </summary>
      public static JSONObject ToJsonArray(List<ConfigSDKModel> models)
      {
          JSONObject arrItems = new JSONObject(JSONObject.Type.ARRAY);
          for (int i = 0; i < models.Count; i++)
          {
              // ToJson is called directly on each element, so a null element throws
              // NullReferenceException.
              arrItems.Add(models[i].ToJson());
          }
          return arrItems;
      }
      /// <summary>
      /// Builds one ConfigSDKModel per entry of array.list, in order, through the JSON constructor,
      /// so each entry gets the defaults first and then its present keys. An empty list gives an
      /// empty result, and a null array throws when array.list is read.
      /// </summary>
      public static List<ConfigSDKModel> FromJsonArray(JSONObject array)
      {
          List<ConfigSDKModel> list = new List<ConfigSDKModel>();
          for (int i = 0; i < array.list.Count; i++)
          {
              list.Add(new ConfigSDKModel(array.list[i]));
          }
         return list;
      }
      #endregion

  }//end of class ConfigSDKModelGenerated
#endregion

}//end of namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
