/*
 * Converts a model holding one list of long ids, keyed "ExperienceIds", to and from JSON. The JSON
 * constructor fills it through FromJson, and ToJson builds a new object, omitting the key when the
 * list is null. The static helpers map lists of ExperienceSetModel to a JSON array and back, one
 * element per model.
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
    public abstract class ExperienceSetModelGenerated : ModelBase
    {
         	private const string JSON_EXPERIENCE_IDS = "ExperienceIds";

        private List<long> _ExperienceIds;

		public ExperienceSetModelGenerated(){}

        public ExperienceSetModelGenerated(JSONObject json)
        {
            FromJson(json);
        }

		public virtual List<long> ExperienceIds
        {
            get
            {
				return _ExperienceIds;
            }
            set
            {
				_ExperienceIds = value;
            }
        }

		public override void FromJson(JSONObject json)
        {
            // An absent key leaves ExperienceIds unchanged, so a fresh instance keeps null while a
            // reused one keeps its old list.
            if(JsonHelper.HasField(json, JSON_EXPERIENCE_IDS))
			{
				ExperienceIds = JsonHelper.GetLongList(json, JSON_EXPERIENCE_IDS);
			}
        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            if(ExperienceIds != null)
			{
				JSONObject longList = new JSONObject(JSONObject.Type.ARRAY);
	            // Each id goes through JsonHelper.format in list order, so [4, 9] yields a
	            // two-element array. An empty list still writes the key with an empty array.
	            for (int i = 0; i < ExperienceIds.Count; i++)
	            {
                    longList.Add(JsonHelper.format(ExperienceIds[i]));
	            }
				jobj.AddField(JSON_EXPERIENCE_IDS, longList);
            }
            return jobj;
        }

		public static JSONObject ToJsonArray(List<ExperienceSetModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// Each element is parsed by a new ExperienceSetModel's JSON constructor; the output list
        /// keeps the array's order.
        /// </summary>
        public static List<ExperienceSetModel> FromJsonArray(JSONObject array)
        {
			List<ExperienceSetModel> models = new List<ExperienceSetModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new ExperienceSetModel(array.list[i]));
            }
            return models;
        }
	}
}
