/*
 * Maps one list of long identifiers to and from a JSON object under the key "ExperienceGroupIds".
 * The JSON constructor fills the model through FromJson, and ToJson builds a fresh object each
 * call. The static array helpers apply the same per-item conversion to whole lists of
 * ExperienceGroupSetModel.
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
    public abstract class ExperienceGroupSetModelGenerated : ModelBase
    {
         	private const string JSON_EXPERIENCE_GROUP_IDS = "ExperienceGroupIds";

        /// <summary>
        /// Stays null until set or until FromJson sees the key. Null and empty stay distinct
        /// through a round trip, because ToJson omits a null list but writes an empty one as an
        /// empty array.
        /// </summary>
        private List<long> _ExperienceGroupIds;

		public ExperienceGroupSetModelGenerated(){}

        public ExperienceGroupSetModelGenerated(JSONObject json)
        {
            FromJson(json);
        }

		public virtual List<long> ExperienceGroupIds
        {
            get
            {
				return _ExperienceGroupIds;
            }
            set
            {
				// The setter keeps the caller's list reference, so later changes made through that
				// list show up in the next ToJson.
				_ExperienceGroupIds = value;
            }
        }

		public override void FromJson(JSONObject json)
        {
            // When the key is absent the list keeps its current value, so calling FromJson on an
            // already filled instance does not reset it to null.
            if(JsonHelper.HasField(json, JSON_EXPERIENCE_GROUP_IDS))
			{
				ExperienceGroupIds = JsonHelper.GetLongList(json, JSON_EXPERIENCE_GROUP_IDS);
			}
        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            if(ExperienceGroupIds != null)
			{
				JSONObject longList = new JSONObject(JSONObject.Type.ARRAY);
	            for (int i = 0; i < ExperienceGroupIds.Count; i++)
	            {
                    longList.Add(JsonHelper.format(ExperienceGroupIds[i]));
	            }
				jobj.AddField(JSON_EXPERIENCE_GROUP_IDS, longList);
            }
            return jobj;
        }

		/// <summary>
		/// Requires a non-null list with non-null items; a null list or element throws
		/// NullReferenceException at Count or ToJson. The array keeps the input order.
		/// </summary>
		public static JSONObject ToJsonArray(List<ExperienceGroupSetModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        public static List<ExperienceGroupSetModel> FromJsonArray(JSONObject array)
        {
			List<ExperienceGroupSetModel> models = new List<ExperienceGroupSetModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new ExperienceGroupSetModel(array.list[i]));
            }
            return models;
        }
	}
}
