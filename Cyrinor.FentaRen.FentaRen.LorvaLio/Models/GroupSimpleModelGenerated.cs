/*
 * Maps a group record (id, name, image URL, optional pricing type and optional fixed price) to and
 * from JSON. The pricing fields are nullable so that their absence survives a round trip: FromJson
 * sets them only when their keys exist, and ToJson writes them only when non-null. ImageUrl,
 * unlike Name, is read without a HasField check and written even when null. The static helpers
 * build and serialize lists of GroupSimpleModel, one element per model.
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
    public abstract class GroupSimpleModelGenerated : ModelBase
    {
         	private const string JSON_ID = "Id";
	private const string JSON_NAME = "Name";
	private const string JSON_IMAGE_URL = "ImageUrl";
	private const string JSON_GROUP_PRICING_TYPE = "GroupPricingType";
	private const string JSON_FIXED_PRICE_VALUE = "FixedPriceValue";

        private long _Id;
	private string _Name;
	private string _ImageUrl;
	/// <summary>
	/// Stays null unless "GroupPricingType" is present.
	/// </summary>
	private ExperienceGroupPricingType? _GroupPricingType = null;
	/// <summary>
	/// Null means no fixed price was given; 0.0 is a real value distinct from null.
	/// </summary>
	private double? _FixedPriceValue = null;

		public GroupSimpleModelGenerated(){}

        public GroupSimpleModelGenerated(JSONObject json)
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

		public virtual string ImageUrl
        {
            get
            {
				return _ImageUrl;
            }
            set
            {
				_ImageUrl = value;
            }
        }

		public virtual ExperienceGroupPricingType? GroupPricingType
        {
            get
            {
				return _GroupPricingType;
            }
            set
            {
				_GroupPricingType = value;
            }
        }

		public virtual double? FixedPriceValue
        {
            get
            {
				return _FixedPriceValue;
            }
            set
            {
				_FixedPriceValue = value;
            }
        }

		public override void FromJson(JSONObject json)
        {
            Id = JsonHelper.GetLong(json, JSON_ID);
            if(JsonHelper.HasField(json, JSON_NAME))
			{
				Name = JsonHelper.GetString(json, JSON_NAME);
			}
            // Read whatever the input holds, unlike Name above, so a missing key gives whatever
            // GetString returns.
            ImageUrl = JsonHelper.GetString(json, JSON_IMAGE_URL);
            if(JsonHelper.HasField(json, JSON_GROUP_PRICING_TYPE))
			{
				// The int from JSON is cast straight to the enum, so any number is accepted and
				// kept.
				GroupPricingType = (ExperienceGroupPricingType)JsonHelper.GetInt(json, JSON_GROUP_PRICING_TYPE);
			}
            if(JsonHelper.HasField(json, JSON_FIXED_PRICE_VALUE))
			{
				FixedPriceValue = JsonHelper.GetDouble(json, JSON_FIXED_PRICE_VALUE);
			}

        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            jobj.AddField(JSON_ID, JsonHelper.format(Id));
            if(Name != null)
			{
				jobj.AddField(JSON_NAME, JsonHelper.format(Name));
            }
            // Written even when ImageUrl is null, so the key is always present in the output.
            jobj.AddField(JSON_IMAGE_URL, JsonHelper.format(ImageUrl));
            if(GroupPricingType != null)
			{
				jobj.AddField(JSON_GROUP_PRICING_TYPE, JsonHelper.format(((ExperienceGroupPricingType) GroupPricingType)));
            }
            if(FixedPriceValue != null)
			{
				// Example: FixedPriceValue 9.5 writes the key with 9.5. Null omits the key, and a
				// later FromJson into a fresh instance leaves the value null.
				jobj.AddField(JSON_FIXED_PRICE_VALUE, JsonHelper.format((double) FixedPriceValue));
            }
            return jobj;
        }

		/// <summary>
		/// Requires a non-null list of non-null models; the array keeps their order.
		/// </summary>
		public static JSONObject ToJsonArray(List<GroupSimpleModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// Each element of array.list becomes a new GroupSimpleModel, in order.
        /// </summary>
        public static List<GroupSimpleModel> FromJsonArray(JSONObject array)
        {
			List<GroupSimpleModel> models = new List<GroupSimpleModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new GroupSimpleModel(array.list[i]));
            }
            return models;
        }
	}
}
