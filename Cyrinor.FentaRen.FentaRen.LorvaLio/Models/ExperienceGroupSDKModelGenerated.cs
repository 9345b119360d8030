/*
 * Maps an experience group, its pricing and activation settings and its nested experiences to and
 * from a JSONObject. FromJson always reads Id and reads each other value only when its key is
 * present, and ToJson always writes Id and writes each other value only when it is non-null. Three
 * nullable settings start with non-null defaults, so they are kept when their keys are absent on
 * read and are written even by a newly constructed instance. Nested experiences are handled by
 * ExperienceSDKModel, and the static helpers convert lists of the concrete ExperienceGroupSDKModel
 * to and from JSON arrays.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public abstract class ExperienceGroupSDKModelGenerated : ApiBase.Base.ModelBase 
    {
        #region Json Properties
        /// <summary>
        /// Key names shared by FromJson and ToJson; changing one alters both the accepted and the
        /// produced JSON.
        /// </summary>
        private const string JSON_ID = "Id";
        private const string JSON_NAME = "Name";
        private const string JSON_DESCRIPTION = "Description";
        private const string JSON_IMAGE_M_C_ID = "ImageMCId";
        private const string JSON_GROUP_PRICING_TYPE = "GroupPricingType";
        private const string JSON_FIXED_PRICE_VALUE = "FixedPriceValue";
        private const string JSON_IN_APP_KEY = "InAppKey";
        private const string JSON_MASK_M_C_ID = "MaskMCId";
        private const string JSON_MAX_ACTIVE_TARGET_COUNT = "MaxActiveTargetCount";
        private const string JSON_ACTIVATION_PRIORITY = "ActivationPriority";
        private const string JSON_EXPERIENCE_CHOOSER = "ExperienceChooser";
        private const string JSON_M_C_IDS = "MCIds";
        private const string JSON_ACTIVATION_EXPERIENCE = "ActivationExperience";
        private const string JSON_EXPERIENCES = "Experiences";
        #endregion

        #region Private Properties
        private long _Id;
        private string _Name;
        private string _Description;
        /// <summary>
        /// Nullable so that ToJson can leave the key out; null is the state before any value is
        /// read or set.
        /// </summary>
        private Nullable<long> _ImageMCId = default(Nullable<long>);
        private Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceGroupPricingType> _GroupPricingType = default(Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceGroupPricingType>);
        private Nullable<double> _FixedPriceValue = default(Nullable<double>);
        private string _InAppKey;
        private Nullable<long> _MaskMCId = default(Nullable<long>);
        /// <summary>
        /// The default of 1 survives a FromJson call whose JSON lacks MaxActiveTargetCount, because
        /// field initializers run before the constructor body calls FromJson.
        /// </summary>
        private Nullable<int> _MaxActiveTargetCount = 1;
        /// <summary>
        /// Initialized to Old, so ActivationPriority is non-null and written by ToJson unless it is
        /// set to null explicitly.
        /// </summary>
        private Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ActivationPriorityType> _ActivationPriority = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ActivationPriorityType.Old;
        /// <summary>
        /// Initialized to NoChooser; like the two fields above, this default is both kept on read
        /// and emitted on write.
        /// </summary>
        private Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceChooserModeType> _ExperienceChooser = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceChooserModeType.NoChooser;
        /// <summary>
        /// Plain long values rather than nested models, so they are read with GetLongList and
        /// written one element at a time.
        /// </summary>
        private List<long> _MCIds;
        private ExperienceSDKModel _ActivationExperience;
        private List<ExperienceSDKModel> _Experiences;
        #endregion

        #region Constructor
        public ExperienceGroupSDKModelGenerated () { }

        /// <summary>
        /// FromJson runs here after the field initializers, which is what lets the defaults above
        /// survive missing keys.
        /// </summary>
        public ExperienceGroupSDKModelGenerated (JSONObject json) 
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

        public virtual Nullable<long> ImageMCId
        {
            get { return _ImageMCId; }
            set { _ImageMCId = value; }
        }

        public virtual Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceGroupPricingType> GroupPricingType
        {
            get { return _GroupPricingType; }
            set { _GroupPricingType = value; }
        }

        public virtual Nullable<double> FixedPriceValue
        {
            get { return _FixedPriceValue; }
            set { _FixedPriceValue = value; }
        }

        public virtual string InAppKey
        {
            get { return _InAppKey; }
            set { _InAppKey = value; }
        }

        public virtual Nullable<long> MaskMCId
        {
            get { return _MaskMCId; }
            set { _MaskMCId = value; }
        }

        public virtual Nullable<int> MaxActiveTargetCount
        {
            get { return _MaxActiveTargetCount; }
            set { _MaxActiveTargetCount = value; }
        }

        public virtual Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ActivationPriorityType> ActivationPriority
        {
            get { return _ActivationPriority; }
            set { _ActivationPriority = value; }
        }

        public virtual Nullable<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceChooserModeType> ExperienceChooser
        {
            get { return _ExperienceChooser; }
            set { _ExperienceChooser = value; }
        }

        public virtual List<long> MCIds
        {
            get { return _MCIds; }
            set { _MCIds = value; }
        }

        public virtual ExperienceSDKModel ActivationExperience
        {
            get { return _ActivationExperience; }
            set { _ActivationExperience = value; }
        }

        public virtual List<ExperienceSDKModel> Experiences
        {
            get { return _Experiences; }
            set { _Experiences = value; }
        }
        #endregion

        #region Public Methods

        #region JsonHelpers

        /// <summary>
        /// Values whose key is absent are not reset, so reusing an instance keeps earlier data for
        /// those keys.
        /// </summary>
        public override void FromJson(JSONObject json)
        {

            // Id has no HasField guard, so what a missing Id produces depends on GetLong.
            Id = ApiBase.Helpers.JsonHelper.GetLong(json, JSON_ID);
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_NAME))
            {
            
                Name = ApiBase.Helpers.JsonHelper.GetString(json, JSON_NAME);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_DESCRIPTION))
            {
            
                Description = ApiBase.Helpers.JsonHelper.GetString(json, JSON_DESCRIPTION);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_IMAGE_M_C_ID))
            {
            
                ImageMCId = ApiBase.Helpers.JsonHelper.GetLong(json, JSON_IMAGE_M_C_ID);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_GROUP_PRICING_TYPE))
            {
            
                // The integer is cast directly to the enum, which C# permits for any int, so no
                // range check happens here.
                GroupPricingType = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceGroupPricingType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_GROUP_PRICING_TYPE);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_FIXED_PRICE_VALUE))
            {
            
                FixedPriceValue = ApiBase.Helpers.JsonHelper.GetDouble(json, JSON_FIXED_PRICE_VALUE);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_IN_APP_KEY))
            {
            
                InAppKey = ApiBase.Helpers.JsonHelper.GetString(json, JSON_IN_APP_KEY);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_MASK_M_C_ID))
            {
            
                MaskMCId = ApiBase.Helpers.JsonHelper.GetLong(json, JSON_MASK_M_C_ID);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_MAX_ACTIVE_TARGET_COUNT))
            {
            
                // A present key replaces the default of 1 and an absent key leaves it in place;
                // for example, JSON without this key yields 1, and ToJson then writes 1.
                MaxActiveTargetCount = ApiBase.Helpers.JsonHelper.GetInt(json, JSON_MAX_ACTIVE_TARGET_COUNT);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ACTIVATION_PRIORITY))
            {
            
                ActivationPriority = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ActivationPriorityType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_ACTIVATION_PRIORITY);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_EXPERIENCE_CHOOSER))
            {
            
                ExperienceChooser = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceChooserModeType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_EXPERIENCE_CHOOSER);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_M_C_IDS))
            {
            
                // The whole list is replaced, not merged with any earlier MCIds.
                MCIds = ApiBase.Helpers.JsonHelper.GetLongList(json, JSON_M_C_IDS);
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ACTIVATION_EXPERIENCE))
            {

                // Passes the nested object to ExperienceSDKModel's JSON constructor, which reads
                // its own fields.
                ActivationExperience = new ExperienceSDKModel(json.GetField(JSON_ACTIVATION_EXPERIENCE));
            
            }
            

            if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_EXPERIENCES))
            {
                // Each entry of the array's list becomes one ExperienceSDKModel in array order,
                // and an empty array gives an empty, non-null list.
                JSONObject itemsJObj = json.GetField(JSON_EXPERIENCES);
                Experiences = new List<ExperienceSDKModel>();
                for (int i = 0; i < itemsJObj.list.Count; i++)
                {
                    Experiences.Add(new ExperienceSDKModel(itemsJObj.list[i]));
                }
            
            }
            
        }

        /// <summary>
        /// Returns a new OBJECT on each call and leaves the model unchanged.
        /// </summary>
        public override JSONObject ToJson()
        {
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);

			
                // Always written, so a new instance emits its default Id of 0.
                json.AddField(JSON_ID, ApiBase.Helpers.JsonHelper.format(Id));
				
            if (!(Name == null))
            {
                json.AddField(JSON_NAME, ApiBase.Helpers.JsonHelper.format(Name));
            }
            
            if (!(Description == null))
            {
                json.AddField(JSON_DESCRIPTION, ApiBase.Helpers.JsonHelper.format(Description));
            }
            
            if (ImageMCId != null)
            {
                // The cast comes after the null check, so unwrapping the Nullable cannot throw.
                json.AddField(JSON_IMAGE_M_C_ID, ApiBase.Helpers.JsonHelper.format((long)ImageMCId));
            }
            
            if (GroupPricingType != null)
            {
                json.AddField(JSON_GROUP_PRICING_TYPE, ApiBase.Helpers.JsonHelper.format<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceGroupPricingType>((Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceGroupPricingType)GroupPricingType));
            }
            
            if (FixedPriceValue != null)
            {
                json.AddField(JSON_FIXED_PRICE_VALUE, ApiBase.Helpers.JsonHelper.format((double)FixedPriceValue));
            }
            
            if (!(InAppKey == null))
            {
                json.AddField(JSON_IN_APP_KEY, ApiBase.Helpers.JsonHelper.format(InAppKey));
            }
            
            if (MaskMCId != null)
            {
                json.AddField(JSON_MASK_M_C_ID, ApiBase.Helpers.JsonHelper.format((long)MaskMCId));
            }
            
            // Example: a model built with the parameterless constructor still writes
            // MaxActiveTargetCount as 1 along with ActivationPriority and ExperienceChooser,
            // because those three fields start non-null.
            if (MaxActiveTargetCount != null)
            {
                json.AddField(JSON_MAX_ACTIVE_TARGET_COUNT, ApiBase.Helpers.JsonHelper.format((int)MaxActiveTargetCount));
            }
            
            if (ActivationPriority != null)
            {
                json.AddField(JSON_ACTIVATION_PRIORITY, ApiBase.Helpers.JsonHelper.format<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ActivationPriorityType>((Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ActivationPriorityType)ActivationPriority));
            }
            
            if (ExperienceChooser != null)
            {
                json.AddField(JSON_EXPERIENCE_CHOOSER, ApiBase.Helpers.JsonHelper.format<Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceChooserModeType>((Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceChooserModeType)ExperienceChooser));
            }
            
            if (!(MCIds == null))
            {
                // Each long is formatted separately and added to an ARRAY, so an empty list is
                // written as an empty array rather than skipped.
                JSONObject jsonMCIds = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < MCIds.Count; i++)
                {
                    jsonMCIds.Add(ApiBase.Helpers.JsonHelper.format(MCIds[i]));
                }
                json.AddField(JSON_M_C_IDS, jsonMCIds);
            }
            
            if (!(ActivationExperience == null))
            {
                // The nested model's own ToJson alone decides what is written under
                // ActivationExperience.
                json.AddField(JSON_ACTIVATION_EXPERIENCE, ActivationExperience.ToJson());
            }
            
            if (!(Experiences == null))
            {
                // Experiences are written in list order, and each element must be non-null because
                // its ToJson is called.
                JSONObject jsonExperiences = new JSONObject(JSONObject.Type.ARRAY);
                for (int i = 0; i < Experiences.Count; i++)
                {
                    jsonExperiences.Add(Experiences[i].ToJson());
                }
                json.AddField(JSON_EXPERIENCES, jsonExperiences);
            }
            
            return json;
        }

        #region Static Methods
        /// <summary>
        /// The list must be non-null, and an empty list produces an empty ARRAY.
        /// </summary>
        public static JSONObject ToJsonArray(List<ExperienceGroupSDKModel> models)
        {
            JSONObject jsonArray = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jsonArray.Add(models[i].ToJson());
            }
            return jsonArray;
        }

        /// <summary>
        /// Each item in array.list becomes a new ExperienceGroupSDKModel, so the three defaults
        /// apply to any item that lacks those keys.
        /// </summary>
        public static List<ExperienceGroupSDKModel> FromJsonArray(JSONObject array)
        {
            List<ExperienceGroupSDKModel> models = new List<ExperienceGroupSDKModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new ExperienceGroupSDKModel(array.list[i]));
            }
            return models;
        }
        #endregion
        #endregion
        #endregion
    }
}
