/*
 * Holds an optional nested MenuConfigurationModel and six colour strings, and converts them to and
 * from JSONObject. The JSON constructor, and FromJsonArray for each element, parse through
 * FromJson, which replaces only the fields whose keys are present; ToJson and ToJsonArray write
 * them back. Colour fields start with preset string literals, so sparse input still yields a full
 * set of colours. Unlike the other two models here it carries no Id.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using System;
    using System.Collections.Generic; 
    using System.Text;
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Misc;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

    
    /// <summary>
    /// Abstract; FromJsonArray always creates UIConfigurationModel instances.
    /// </summary>
    [System.Serializable]
    public abstract class UIConfigurationModelGenerated : ModelBase
    {        
        /// <summary>
        /// Key names shared by FromJson and ToJson, so each property is read and written under the
        /// same key.
        /// </summary>
        private const string JSON_MENU_CONFIGURATION = "MenuConfiguration";
        private const string JSON_PRIMARY_COLOR = "PrimaryColor";
        private const string JSON_PRIMARY_SELECTED_COLOR = "PrimarySelectedColor";
        private const string JSON_BACKGROUND_COLOR = "BackgroundColor";
        private const string JSON_BACKGROUND_SELECTED_COLOR = "BackgroundSelectedColor";
        private const string JSON_FONT_COLOR = "FontColor";
        private const string JSON_FONT_SELECTED_COLOR = "FontSelectedColor";


        /// <summary>
        /// Leaves MenuConfiguration null and each colour at its preset literal.
        /// </summary>
        public UIConfigurationModelGenerated() 
        {
        }

        /// <summary>
        /// The colour initializers have already run when FromJson is called here, so keys missing
        /// from the JSON keep those presets.
        /// </summary>
        public UIConfigurationModelGenerated(JSONObject json)
        {
            this.FromJson(json);
        }
        
        /// <summary>
        /// Null until FromJson finds its key or a caller sets it; ToJson writes it only when
        /// non-null.
        /// </summary>
        private MenuConfigurationModel _MenuConfiguration;
        /// <summary>
        /// Preset colour strings that stay in place whenever the matching key is absent from parsed
        /// JSON.
        /// </summary>
        private string _PrimaryColor = "FFFFFFFF";
        private string _PrimarySelectedColor = "BBBBBBFF";
        private string _BackgroundColor = "00000088";
        private string _BackgroundSelectedColor = "000000DD";
        private string _FontColor = "FFFFFFFF";
        private string _FontSelectedColor = "BBBBBBFF";

        public virtual MenuConfigurationModel MenuConfiguration
        { 
              get
              {
                      return _MenuConfiguration;
              }
              set
              {
                      _MenuConfiguration = value;
              }
        }
        
        public virtual string PrimaryColor
        { 
              get
              {
                      return _PrimaryColor;
              }
              set
              {
                      _PrimaryColor = value;
              }
        }
        
        public virtual string PrimarySelectedColor
        { 
              get
              {
                      return _PrimarySelectedColor;
              }
              set
              {
                      _PrimarySelectedColor = value;
              }
        }
        
        public virtual string BackgroundColor
        { 
              get
              {
                      return _BackgroundColor;
              }
              set
              {
                      _BackgroundColor = value;
              }
        }
        
        public virtual string BackgroundSelectedColor
        { 
              get
              {
                      return _BackgroundSelectedColor;
              }
              set
              {
                      _BackgroundSelectedColor = value;
              }
        }
        
        public virtual string FontColor
        { 
              get
              {
                      return _FontColor;
              }
              set
              {
                      _FontColor = value;
              }
        }
        
        public virtual string FontSelectedColor
        { 
              get
              {
                      return _FontSelectedColor;
              }
              set
              {
                      _FontSelectedColor = value;
              }
        }

        public override void FromJson(JSONObject json)
        {
            // The nested object is parsed through a new MenuConfigurationModel's JSON constructor,
            // and only when the key exists; otherwise the current value, null on a fresh instance,
            // is left as it is.
            if (JsonHelper.HasField(json, JSON_MENU_CONFIGURATION)) 
            {
                this.MenuConfiguration = new MenuConfigurationModel(json.GetField(JSON_MENU_CONFIGURATION));
            }
            // Likewise each colour is only replaced when its key is present, keeping its default.
            if (JsonHelper.HasField(json, JSON_PRIMARY_COLOR)) this.PrimaryColor = JsonHelper.GetString(json, JSON_PRIMARY_COLOR);
            if (JsonHelper.HasField(json, JSON_PRIMARY_SELECTED_COLOR)) this.PrimarySelectedColor = JsonHelper.GetString(json, JSON_PRIMARY_SELECTED_COLOR);
            if (JsonHelper.HasField(json, JSON_BACKGROUND_COLOR)) this.BackgroundColor = JsonHelper.GetString(json, JSON_BACKGROUND_COLOR);
            if (JsonHelper.HasField(json, JSON_BACKGROUND_SELECTED_COLOR)) this.BackgroundSelectedColor = JsonHelper.GetString(json, JSON_BACKGROUND_SELECTED_COLOR);
            if (JsonHelper.HasField(json, JSON_FONT_COLOR)) this.FontColor = JsonHelper.GetString(json, JSON_FONT_COLOR);
            if (JsonHelper.HasField(json, JSON_FONT_SELECTED_COLOR)) this.FontSelectedColor = JsonHelper.GetString(json, JSON_FONT_SELECTED_COLOR);
        }

        /// <summary>
        /// Builds a fresh object; MenuConfiguration is added only when set, with its own ToJson
        /// producing the nested value.
        /// </summary>
        public override JSONObject ToJson()
        {
            var json = new JSONObject(JSONObject.Type.OBJECT);
            if (this.MenuConfiguration != null)
            {
                json.AddField(JSON_MENU_CONFIGURATION, this.MenuConfiguration.ToJson());
            }
            // The colours are added unconditionally, so the output always has all six keys even
            // when the input lacked them: parsing {} and calling ToJson yields the six preset
            // strings.
            json.AddField(JSON_PRIMARY_COLOR, JsonHelper.format(this.PrimaryColor));
            json.AddField(JSON_PRIMARY_SELECTED_COLOR, JsonHelper.format(this.PrimarySelectedColor));
            json.AddField(JSON_BACKGROUND_COLOR, JsonHelper.format(this.BackgroundColor));
            json.AddField(JSON_BACKGROUND_SELECTED_COLOR, JsonHelper.format(this.BackgroundSelectedColor));
            json.AddField(JSON_FONT_COLOR, JsonHelper.format(this.FontColor));
            json.AddField(JSON_FONT_SELECTED_COLOR, JsonHelper.format(this.FontSelectedColor));
            return json;
        }
        
        /// <summary>
        /// Serializes each model in list order into a new JSON array; an empty list gives an empty
        /// array.
        /// </summary>
        public static JSONObject ToJsonArray(List<UIConfigurationModel> models)
        {
            var json = new JSONObject(JSONObject.Type.ARRAY);
            for (var i = 0; i < models.Count; i++)
                json.Add(models[i].ToJson());
            return json;
        }
        
        /// <summary>
        /// Creates one UIConfigurationModel per element of array.list, in order, each parsed
        /// through FromJson; an empty array gives an empty list.
        /// </summary>
        public static List<UIConfigurationModel> FromJsonArray(JSONObject array)
        {
            var models = new List<UIConfigurationModel>();
            for (var i = 0; i < array.list.Count; i++)
                models.Add(new UIConfigurationModel(array.list[i]));
            return models;
        }
    }
}
