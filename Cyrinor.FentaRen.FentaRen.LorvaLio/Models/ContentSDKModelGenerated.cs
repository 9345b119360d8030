/*
 * Maps a content record to and from a JSONObject: FromJson reads each key into the matching
 * property, and ToJson builds a new object from the properties. Id and ContentType are read and
 * written unconditionally, while every other value is read only when its key is present and
 * written only when it is non-null. Nested values are handed to their own models: Items is one
 * nested object, and the six list properties are JSON arrays whose elements each go through the
 * element model's JSON constructor or ToJson. Because this class is abstract, the static array
 * helpers create and accept the concrete ContentSDKModel subclass.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public abstract class ContentSDKModelGenerated : ApiBase.Base.ModelBase 
    {
        #region Json Properties
        /// <summary>
        /// These key names are used both when reading and when writing, so renaming one changes the
        /// expected and the produced JSON alike.
        /// </summary>
        private const string JSON_ID = "Id";
        private const string JSON_CONTENT_TYPE = "ContentType";
        private const string JSON_NAME = "Name";
        private const string JSON_DESCRIPTION = "Description";
        private const string JSON_INFORMATION = "Information";
        private const string JSON_ORDER = "Order";
        private const string JSON_GROUP = "Group";
        private const string JSON_ITEMS = "Items";
        private const string JSON_GEO_MARKERS = "GeoMarkers";
        private const string JSON_MARKERS = "Markers";
        private const string JSON_USER_DEFINED_MARKERS = "UserDefinedMarkers";
        private const string JSON_RULES = "Rules";
        private const string JSON_CONFIGURATIONS = "Configurations";
        private const string JSON_SKINS = "Skins";
        #endregion

        #region Private Properties
        private long _Id;
        private Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentType _ContentType;
        private string _Name;
        private string _Description;
        private string _Information;
        /// <summary>
        /// Null here means no Order has been read or set, and it keeps ToJson from writing the
        /// Order key.
        /// </summary>
        private Nullable<int> _Order = default(Nullable<int>);
        private string _Group;
        /// <summary>
        /// Unlike the marker, rule, configuration and skin collections, Items holds a single nested
        /// model rather than a list.
        /// </summary>
        private ContentItemSDKModel _Items;
        /// <summary>
        /// Each list stays null until its key is read or it is set, and ToJson relies on that to
        /// tell a missing collection from an empty one.
        /// </summary>
        private List<GeoMarkerSDKModel> _GeoMarkers;
        private List<MarkerSDKModel> _Markers;
        private List<UserDefinedMarkerSDKModel> _UserDefinedMarkers;
        private List<RuleSDKModel> _Rules;
        private List<ConfigSDKModel> _Configurations;
        private List<SkinSDKModel> _Skins;
        #endregion

        #region Constructor
        public ContentSDKModelGenerated () { }

        /// <summary>
        /// FromJson is virtual and is called from here, so an override in a subclass runs before
        /// that subclass's own constructor body.
        /// </summary>
        public ContentSDKModelGenerated (JSONObject json) 
        { 
            FromJson(json); 
        }
        #endregion

        #region Public Properties, (Getters, Setters)
        public virtual long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentType ContentType
        {
            get { return _ContentType; }
            set { _ContentType = value; }
        }

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public virtual string Information
        {
            get { return _Information; }
            set { _Information = value; }
        }

        public virtual Nullable<int> Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        public virtual string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        public virtual ContentItemSDKModel Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        public virtual List<GeoMarkerSDKModel> GeoMarkers
        {
            get { return _GeoMarkers; }
            set { _GeoMarkers = value; }
        }

        public virtual List<MarkerSDKModel> Markers
        {
            get { return _Markers; }
            set { _Markers = value; }
        }

        public virtual List<UserDefinedMarkerSDKModel> UserDefinedMarkers
        {
            get { return _UserDefinedMarkers; }
            set { _UserDefinedMarkers = value; }
        }

        public virtual List<RuleSDKModel> Rules
        {
            get { return _Rules; }
            set { _Rules = value; }
        }

        public virtual List<ConfigSDKModel> Configurations
        {
            get { return _Configurations; }
            set { _Configurations = value; }
        }

        public virtual List<SkinSDKModel> Skins
        {
            get { return _Skins; }
            set { _Skins = value; }
        }
        #endregion

        #region Public Methods

        #region JsonHelpers

        /// <summary>
        /// Properties whose key is missing are left untouched, so calling this on an object that
        /// already holds data keeps the old values for those keys rather than clearing them.
        /// </summary>
        public override void FromJson(JSONObject json)
        {

            // Id and ContentType are read without a HasField check, so what a missing key produces
            // depends entirely on JsonHelper.
            Id = ApiBase.Helpers.JsonHelper.GetLong(json, JSON_ID);
            // The integer is cast straight to the enum; C# allows this for any int, so a number
            // with no named member is stored unchanged.
            ContentType = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_CONTENT_TYPE);
            
            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_NAME))
            {
            
                Name = ApiBase.Helpers.JsonHelper.GetString(json, JSON_NAME);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_DESCRIPTION))
            {
            
                Description = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DESCRIPTION);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_INFORMATION))
            {
            
                Information = ApiBase.Helpers.JsonHelper.GetString(json, JSON_INFORMATION);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ORDER))
            {
            
                // When read from JSON, Order becomes non-null only through this branch; an absent
                // key leaves it at its null default on a new instance.
                Order = ApiBase.Helpers.JsonHelper.GetInt(json, JSON_ORDER);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_GROUP))
            {
            
                Group = ApiBase.Helpers.JsonHelper.GetString(json, JSON_GROUP);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ITEMS))
            {

                // The whole nested object is handed to the item model's JSON constructor, which
                // does its own field reading.
                Items = new ContentItemSDKModel(json.GetField(JSON_ITEMS));
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_GEO_MARKERS))
            {
                // The field is treated as an array: its list holds one JSONObject per marker, and
                // each is turned into a model in array order.
                JSONObject itemsJObj = json.GetField(JSON_GEO_MARKERS);
                // A new list replaces any previous one, so a present key with zero elements leaves
                // an empty list rather than null.
                GeoMarkers = new List<GeoMarkerSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    GeoMarkers.Add(new GeoMarkerSDKModel(itemsJObj.list[i]));
                }
            
            }
            

            // Markers, user-defined markers, rules, configurations and skins below follow the same
            // pattern as the geo markers above.
            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_MARKERS))
            {
                JSONObject itemsJObj = json.GetField(JSON_MARKERS);
                Markers = new List<MarkerSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    Markers.Add(new MarkerSDKModel(itemsJObj.list[i]));
                }
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_USER_DEFINED_MARKERS))
            {
                JSONObject itemsJObj = json.GetField(JSON_USER_DEFINED_MARKERS);
                UserDefinedMarkers = new List<UserDefinedMarkerSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    UserDefinedMarkers.Add(new UserDefinedMarkerSDKModel(itemsJObj.list[i]));
                }
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_RULES))
            {
                JSONObject itemsJObj = json.GetField(JSON_RULES);
                Rules = new List<RuleSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    Rules.Add(new RuleSDKModel(itemsJObj.list[i]));
                }
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_CONFIGURATIONS))
            {
                JSONObject itemsJObj = json.GetField(JSON_CONFIGURATIONS);
                Configurations = new List<ConfigSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    Configurations.Add(new ConfigSDKModel(itemsJObj.list[i]));
                }
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_SKINS))
            {
                JSONObject itemsJObj = json.GetField(JSON_SKINS);
                Skins = new List<SkinSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    Skins.Add(new SkinSDKModel(itemsJObj.list[i]));
                }
            
            }
            
        }

        /// <summary>
        /// Builds a fresh OBJECT on each call and does not change the model.
        /// </summary>
        public override JSONObject ToJson()
        {
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);

			
                // Id and ContentType are always written, so a newly constructed instance still
                // emits both with their default values.
                json.AddField(JSON_ID, ApiBase.Helpers.JsonHelper.format(Id));
				
                json.AddField(JSON_CONTENT_TYPE, ApiBase.Helpers.JsonHelper.format<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentType>(ContentType));
				
            // A null string leaves its key out, and reading that JSON back through FromJson leaves
            // the property untouched.
            if (!(Name == null))
            {
                json.AddField(JSON_NAME, ApiBase.Helpers.JsonHelper.format(Name));
            }
            
            if (!(Description == null))
            {
                json.AddField(JSON_DESCRIPTION, ApiBase.Helpers.JsonHelper.format(Description));
            }
            
            if (!(Information == null))
            {
                json.AddField(JSON_INFORMATION, ApiBase.Helpers.JsonHelper.format(Information));
            }
            
            if (Order != null)
            {
                // The cast is safe because the null check above has already ruled out an empty
                // Nullable.
                json.AddField(JSON_ORDER, ApiBase.Helpers.JsonHelper.format((int)Order));
            }
            
            if (!(Group == null))
            {
                json.AddField(JSON_GROUP, ApiBase.Helpers.JsonHelper.format(Group));
            }
            
            if (!(Items == null))
            {
                // The nested model serializes itself, and its JSON becomes the value of the Items
                // key.
                json.AddField(JSON_ITEMS, Items.ToJson());
            }
            
            if (!(GeoMarkers == null))
            {
                // Built as a JSON array, so an empty list is written as [].
                JSONObject jsonGeoMarkers = new JSONObject(JSONObject.Type.ARRAY);
                // Elements are written in list order, each through its own ToJson, so every
                // element must be non-null.
                for (int i = 0; i < GeoMarkers.Count; i++)
                {
                    jsonGeoMarkers.Add(GeoMarkers[i].ToJson());
                }
                json.AddField(JSON_GEO_MARKERS, jsonGeoMarkers);
            }
            
            // Same array pattern as GeoMarkers; a round trip keeps a null list as a missing key
            // and an empty list as an empty array.
            if (!(Markers == null))
            {
                JSONObject jsonMarkers = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < Markers.Count; i++)
                {
                    jsonMarkers.Add(Markers[i].ToJson());
                }
                json.AddField(JSON_MARKERS, jsonMarkers);
            }
            
            if (!(UserDefinedMarkers == null))
            {
                JSONObject jsonUserDefinedMarkers = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < UserDefinedMarkers.Count; i++)
                {
                    jsonUserDefinedMarkers.Add(UserDefinedMarkers[i].ToJson());
                }
                json.AddField(JSON_USER_DEFINED_MARKERS, jsonUserDefinedMarkers);
            }
            
            if (!(Rules == null))
            {
                JSONObject jsonRules = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < Rules.Count; i++)
                {
                    jsonRules.Add(Rules[i].ToJson());
                }
                json.AddField(JSON_RULES, jsonRules);
            }
            
            if (!(Configurations == null))
            {
                JSONObject jsonConfigurations = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < Configurations.Count; i++)
                {
                    jsonConfigurations.Add(Configurations[i].ToJson());
                }
                json.AddField(JSON_CONFIGURATIONS, jsonConfigurations);
            }
            
            if (!(Skins == null))
            {
                JSONObject jsonSkins = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < Skins.Count; i++)
                {
                    jsonSkins.Add(Skins[i].ToJson());
                }
                json.AddField(JSON_SKINS, jsonSkins);
            }
            
            return json;
        }

        #region Static Methods
        /// <summary>
        /// Serializes each model in order into one ARRAY; the list itself must be non-null, and an
        /// empty list gives an empty array.
        /// </summary>
        public static JSONObject ToJsonArray(List<ContentSDKModel> models)
        {
            JSONObject jsonArray = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jsonArray.Add(models[i].ToJson());
            }
            return jsonArray;
        }

        /// <summary>
        /// Expects a JSONObject whose list holds one object per model; each becomes a new
        /// ContentSDKModel, and an empty list yields an empty result.
        /// </summary>
        public static List<ContentSDKModel> FromJsonArray(JSONObject array)
        {
            List<ContentSDKModel> models = new List<ContentSDKModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new ContentSDKModel(array.list[i]));
            }
            return models;
        }
        #endregion
        #endregion
        #endregion
    }
}
