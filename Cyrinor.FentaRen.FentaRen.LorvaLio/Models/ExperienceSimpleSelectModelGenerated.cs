/*
 * Maps an experience entry (id, name, TypeName, TypeKey and activation type) to and from a flat
 * JSON object. FromJson reads Id and ExperienceActivationType unconditionally and reads the three
 * strings only when their keys exist. ToJson mirrors this: it always writes Id and the activation
 * type and skips null strings. The static helpers convert whole lists of
 * ExperienceSimpleSelectModel in order.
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
    public abstract class ExperienceSimpleSelectModelGenerated : ModelBase
    {
         	private const string JSON_ID = "Id";
	private const string JSON_NAME = "Name";
	private const string JSON_TYPE_NAME = "TypeName";
	private const string JSON_TYPE_KEY = "TypeKey";
	private const string JSON_EXPERIENCE_ACTIVATION_TYPE = "ExperienceActivationType";

        private long _Id;
	private string _Name;
	private string _TypeName;
	private string _TypeKey;
	private ExperienceActivationType _ExperienceActivationType;

		public ExperienceSimpleSelectModelGenerated(){}

        public ExperienceSimpleSelectModelGenerated(JSONObject json)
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

		public virtual string TypeName
        {
            get
            {
				return _TypeName;
            }
            set
            {
				_TypeName = value;
            }
        }

		public virtual string TypeKey
        {
            get
            {
				return _TypeKey;
            }
            set
            {
				_TypeKey = value;
            }
        }

		public virtual ExperienceActivationType ExperienceActivationType
        {
            get
            {
				return _ExperienceActivationType;
            }
            set
            {
				_ExperienceActivationType = value;
            }
        }

		public override void FromJson(JSONObject json)
        {
            // Read without a HasField guard, unlike the strings below, so a missing key gives
            // whatever GetLong returns.
            Id = JsonHelper.GetLong(json, JSON_ID);
            // Each string is set only when its key exists. On a reused instance an absent key
            // therefore keeps the earlier value instead of resetting it to null.
            if(JsonHelper.HasField(json, JSON_NAME))
			{
				Name = JsonHelper.GetString(json, JSON_NAME);
			}
            if(JsonHelper.HasField(json, JSON_TYPE_NAME))
			{
				TypeName = JsonHelper.GetString(json, JSON_TYPE_NAME);
			}
            if(JsonHelper.HasField(json, JSON_TYPE_KEY))
			{
				TypeKey = JsonHelper.GetString(json, JSON_TYPE_KEY);
			}
            // The cast accepts any int, including values the enum does not define.
            ExperienceActivationType = (ExperienceActivationType)JsonHelper.GetInt(json, JSON_EXPERIENCE_ACTIVATION_TYPE);

        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            jobj.AddField(JSON_ID, JsonHelper.format(Id));
            // Null strings are left out rather than written as JSON null, so a null TypeName comes
            // back null after FromJson reads the output into a fresh instance.
            if(Name != null)
			{
				jobj.AddField(JSON_NAME, JsonHelper.format(Name));
            }
            if(TypeName != null)
			{
				jobj.AddField(JSON_TYPE_NAME, JsonHelper.format(TypeName));
            }
            if(TypeKey != null)
			{
				jobj.AddField(JSON_TYPE_KEY, JsonHelper.format(TypeKey));
            }
            jobj.AddField(JSON_EXPERIENCE_ACTIVATION_TYPE, JsonHelper.format(ExperienceActivationType));
            return jobj;
        }

		/// <summary>
		/// Needs a non-null list of non-null models; the array keeps their order.
		/// </summary>
		public static JSONObject ToJsonArray(List<ExperienceSimpleSelectModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// Builds one ExperienceSimpleSelectModel per element, each parsed through its JSON
        /// constructor.
        /// </summary>
        public static List<ExperienceSimpleSelectModel> FromJsonArray(JSONObject array)
        {
			List<ExperienceSimpleSelectModel> models = new List<ExperienceSimpleSelectModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new ExperienceSimpleSelectModel(array.list[i]));
            }
            return models;
        }
	}
}
