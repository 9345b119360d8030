/*
 * Holds one Id and nine nullable doubles (three scales, three translations, yaw, pitch and roll)
 * and converts them to and from JSONObject. Parsing runs through FromJson, which the JSON
 * constructor calls and which FromJsonArray reaches once per element; ToJson and ToJsonArray go
 * the other way. Scales start at 1.0 and the other six at 0, and FromJson overwrites only the
 * values whose keys are present, so an object carrying only Id yields scales of 1.0 and zeros
 * elsewhere. Null values are dropped by ToJson rather than written.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using System;
    using System.Collections.Generic; 
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Misc;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

    
    /// <summary>
    /// Abstract, so instances come from a subclass; the static array helpers always build
    /// TransformationSDKModel objects.
    /// </summary>
    [System.Serializable]
    public abstract class TransformationSDKModelGenerated : ModelBase
    {        
        /// <summary>
        /// JSON key names; FromJson and ToJson use the same constant for each property, so changing
        /// one changes both the key read and the key written.
        /// </summary>
        private const string JSON_ID = "Id";
        private const string JSON_SCALE_X = "ScaleX";
        private const string JSON_SCALE_Y = "ScaleY";
        private const string JSON_SCALE_Z = "ScaleZ";
        private const string JSON_TRANSLATION_X = "TranslationX";
        private const string JSON_TRANSLATION_Y = "TranslationY";
        private const string JSON_TRANSLATION_Z = "TranslationZ";
        private const string JSON_YAW = "Yaw";
        private const string JSON_PITCH = "Pitch";
        private const string JSON_ROLL = "Roll";


        /// <summary>
        /// Leaves every field at its initializer: Id 0, scales 1.0, translations and rotations 0.
        /// </summary>
        public TransformationSDKModelGenerated() 
        {
        }

        /// <summary>
        /// This class's field initializers run before this body, so the 1.0 and 0 defaults are
        /// already in place when FromJson decides which keys to apply.
        /// </summary>
        public TransformationSDKModelGenerated(JSONObject json)
        {
            this.FromJson(json);
        }
        
        /// <summary>
        /// Id is a plain long: it is never null and is read and written on every call, unlike the
        /// nullable components below.
        /// </summary>
        private long _Id;
        /// <summary>
        /// Nullable, so a caller can clear a component; ToJson then omits it, and reading that JSON
        /// back restores 1.0 here, not null.
        /// </summary>
        private double? _ScaleX = 1.0;
        private double? _ScaleY = 1.0;
        private double? _ScaleZ = 1.0;
        /// <summary>
        /// Translation and rotation components default to 0; a null one is likewise omitted by
        /// ToJson and comes back as 0 when parsed.
        /// </summary>
        private double? _TranslationX = 0;
        private double? _TranslationY = 0;
        private double? _TranslationZ = 0;
        private double? _Yaw = 0;
        private double? _Pitch = 0;
        private double? _Roll = 0;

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
        
        public virtual double? ScaleX
        { 
              get
              {
                      return _ScaleX;
              }
              set
              {
                      _ScaleX = value;
              }
        }
        
        public virtual double? ScaleY
        { 
              get
              {
                      return _ScaleY;
              }
              set
              {
                      _ScaleY = value;
              }
        }
        
        public virtual double? ScaleZ
        { 
              get
              {
                      return _ScaleZ;
              }
              set
              {
                      _ScaleZ = value;
              }
        }
        
        public virtual double? TranslationX
        { 
              get
              {
                      return _TranslationX;
              }
              set
              {
                      _TranslationX = value;
              }
        }
        
        public virtual double? TranslationY
        { 
              get
              {
                      return _TranslationY;
              }
              set
              {
                      _TranslationY = value;
              }
        }
        
        public virtual double? TranslationZ
        { 
              get
              {
                      return _TranslationZ;
              }
              set
              {
                      _TranslationZ = value;
              }
        }
        
        public virtual double? Yaw
        { 
              get
              {
                      return _Yaw;
              }
              set
              {
                      _Yaw = value;
              }
        }
        
        public virtual double? Pitch
        { 
              get
              {
                      return _Pitch;
              }
              set
              {
                      _Pitch = value;
              }
        }
        
        public virtual double? Roll
        { 
              get
              {
                      return _Roll;
              }
              set
              {
                      _Roll = value;
              }
        }

        /// <summary>
        /// Applies the object onto the current instance rather than resetting it: an absent key
        /// leaves the existing value, which on a fresh instance is the default. Example:
        /// {"Id":5,"ScaleY":2} gives Id 5, ScaleX 1.0, ScaleY 2, ScaleZ 1.0 and zeros elsewhere.
        /// </summary>
        public override void FromJson(JSONObject json)
        {
            // Read without a HasField check, so Id is overwritten on every call; its value for a
            // missing key is whatever JsonHelper.GetLong returns.
            this.Id = JsonHelper.GetLong(json, JSON_ID);
            if (JsonHelper.HasField(json, JSON_SCALE_X)) 
            {
                this.ScaleX = JsonHelper.GetDouble(json, JSON_SCALE_X);
            }
            if (JsonHelper.HasField(json, JSON_SCALE_Y)) 
            {
                this.ScaleY = JsonHelper.GetDouble(json, JSON_SCALE_Y);
            }
            if (JsonHelper.HasField(json, JSON_SCALE_Z)) 
            {
                this.ScaleZ = JsonHelper.GetDouble(json, JSON_SCALE_Z);
            }
            if (JsonHelper.HasField(json, JSON_TRANSLATION_X)) 
            {
                this.TranslationX = JsonHelper.GetDouble(json, JSON_TRANSLATION_X);
            }
            if (JsonHelper.HasField(json, JSON_TRANSLATION_Y)) 
            {
                this.TranslationY = JsonHelper.GetDouble(json, JSON_TRANSLATION_Y);
            }
            if (JsonHelper.HasField(json, JSON_TRANSLATION_Z)) 
            {
                this.TranslationZ = JsonHelper.GetDouble(json, JSON_TRANSLATION_Z);
            }
            if (JsonHelper.HasField(json, JSON_YAW)) 
            {
                this.Yaw = JsonHelper.GetDouble(json, JSON_YAW);
            }
            if (JsonHelper.HasField(json, JSON_PITCH)) 
            {
                this.Pitch = JsonHelper.GetDouble(json, JSON_PITCH);
            }
            if (JsonHelper.HasField(json, JSON_ROLL)) 
            {
                this.Roll = JsonHelper.GetDouble(json, JSON_ROLL);
            }
        }

        /// <summary>
        /// Builds a fresh object; Id is always written and each other component only when non-null,
        /// each value passed through JsonHelper.format.
        /// </summary>
        public override JSONObject ToJson()
        {
            var json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_ID, JsonHelper.format(this.Id));
            // Skipping nulls keeps defaults of 1.0 or 0 in the output, but a cleared component
            // disappears, so a round trip turns null back into its default.
            if (this.ScaleX != null) { 
                json.AddField(JSON_SCALE_X, JsonHelper.format(this.ScaleX.Value));
            }
            if (this.ScaleY != null) { 
                json.AddField(JSON_SCALE_Y, JsonHelper.format(this.ScaleY.Value));
            }
            if (this.ScaleZ != null) { 
                json.AddField(JSON_SCALE_Z, JsonHelper.format(this.ScaleZ.Value));
            }
            if (this.TranslationX != null) { 
                json.AddField(JSON_TRANSLATION_X, JsonHelper.format(this.TranslationX.Value));
            }
            if (this.TranslationY != null) { 
                json.AddField(JSON_TRANSLATION_Y, JsonHelper.format(this.TranslationY.Value));
            }
            if (this.TranslationZ != null) { 
                json.AddField(JSON_TRANSLATION_Z, JsonHelper.format(this.TranslationZ.Value));
            }
            if (this.Yaw != null) { 
                json.AddField(JSON_YAW, JsonHelper.format(this.Yaw.Value));
            }
            if (this.Pitch != null) { 
                json.AddField(JSON_PITCH, JsonHelper.format(this.Pitch.Value));
            }
            if (this.Roll != null) { 
                json.AddField(JSON_ROLL, JsonHelper.format(this.Roll.Value));
            }
            return json;
        }
        
        /// <summary>
        /// Serializes each model in list order into a new JSON array; an empty list gives an empty
        /// array.
        /// </summary>
        public static JSONObject ToJsonArray(List<TransformationSDKModel> models)
        {
            var json = new JSONObject(JSONObject.Type.ARRAY);
            for (var i = 0; i < models.Count; i++)
                json.Add(models[i].ToJson());
            return json;
        }
        
        /// <summary>
        /// Creates one TransformationSDKModel per element of array.list, in order, each through the
        /// JSON constructor and so through FromJson with its defaults; an empty array gives an
        /// empty list.
        /// </summary>
        public static List<TransformationSDKModel> FromJsonArray(JSONObject array)
        {
            var models = new List<TransformationSDKModel>();
            for (var i = 0; i < array.list.Count; i++)
                models.Add(new TransformationSDKModel(array.list[i]));
            return models;
        }
    }
}
