/*
 * Converts a gallery configuration to and from JSON: an optional ColorFilter string and two float
 * settings, ItemAngle and ItemSideDistance. FromJson and ToJson handle the two floats
 * unconditionally, and handle ColorFilter only when its key exists or its value is non-null. The
 * static helpers apply this to lists of GalleryConfigurationModel.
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
    public abstract class GalleryConfigurationModelGenerated : ModelBase
    {
         	private const string JSON_COLOR_FILTER = "ColorFilter";
	private const string JSON_ITEM_ANGLE = "ItemAngle";
	private const string JSON_ITEM_SIDE_DISTANCE = "ItemSideDistance";

        private string _ColorFilter;
	/// <summary>
	/// Non-nullable, so 0 is both the default and a real value. ToJson cannot omit it and always
	/// writes both float keys.
	/// </summary>
	private float _ItemAngle;
	private float _ItemSideDistance;

		public GalleryConfigurationModelGenerated(){}

        public GalleryConfigurationModelGenerated(JSONObject json)
        {
            FromJson(json);
        }

		public virtual string ColorFilter
        {
            get
            {
				return _ColorFilter;
            }
            set
            {
				_ColorFilter = value;
            }
        }

		public virtual float ItemAngle
        {
            get
            {
				return _ItemAngle;
            }
            set
            {
				_ItemAngle = value;
            }
        }

		public virtual float ItemSideDistance
        {
            get
            {
				return _ItemSideDistance;
            }
            set
            {
				_ItemSideDistance = value;
            }
        }

		public override void FromJson(JSONObject json)
        {
            // ColorFilter is the only field guarded by HasField; the floats below are read whether
            // or not their keys exist.
            if(JsonHelper.HasField(json, JSON_COLOR_FILTER))
			{
				ColorFilter = JsonHelper.GetString(json, JSON_COLOR_FILTER);
			}
            ItemAngle = JsonHelper.GetFloat(json, JSON_ITEM_ANGLE);
            ItemSideDistance = JsonHelper.GetFloat(json, JSON_ITEM_SIDE_DISTANCE);

        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            // A null ColorFilter produces no key, which FromJson then skips, so null survives the
            // round trip.
            if(ColorFilter != null)
			{
				jobj.AddField(JSON_COLOR_FILTER, JsonHelper.format(ColorFilter));
            }
            jobj.AddField(JSON_ITEM_ANGLE, JsonHelper.format(ItemAngle));
            jobj.AddField(JSON_ITEM_SIDE_DISTANCE, JsonHelper.format(ItemSideDistance));
            return jobj;
        }

		/// <summary>
		/// Requires a non-null list of non-null models; one JSON object is added per model, in
		/// order.
		/// </summary>
		public static JSONObject ToJsonArray(List<GalleryConfigurationModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// Each array element becomes a new model in order; an empty array returns an empty list.
        /// </summary>
        public static List<GalleryConfigurationModel> FromJsonArray(JSONObject array)
        {
			List<GalleryConfigurationModel> models = new List<GalleryConfigurationModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new GalleryConfigurationModel(array.list[i]));
            }
            return models;
        }
	}
}
