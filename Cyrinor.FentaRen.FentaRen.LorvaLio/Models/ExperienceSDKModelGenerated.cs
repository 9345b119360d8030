/*
 * Maps an experience record to and from a JSON object: an id, an optional name, the activation
 * type, optional Order and MaxSimultaneous3DContents values, a list of long ids and a nested list
 * of ContentSDKModel. FromJson reads Id and ExperienceActivationType without checking for their
 * keys and guards every other field with HasField. ToJson always writes Id and the activation
 * type, and writes the rest only when non-null. Nested contents are converted item by item through
 * ContentSDKModel's own JSON constructor and ToJson, so this class handles none of their field
 * names. The static helpers run the same conversion over lists of ExperienceSDKModel.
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
    public abstract class ExperienceSDKModelGenerated : ModelBase
    {
         	private const string JSON_ID = "Id";
	private const string JSON_NAME = "Name";
	private const string JSON_EXPERIENCE_ACTIVATION_TYPE = "ExperienceActivationType";
	private const string JSON_ORDER = "Order";
	private const string JSON_MAX_SIMULTANEOUS3_D_CONTENTS = "MaxSimultaneous3DContents";
	private const string JSON_M_C_IDS = "MCIds";
	private const string JSON_CONTENTS = "Contents";

        private long _Id;
	private string _Name;
	private ExperienceActivationType _ExperienceActivationType;
	/// <summary>
	/// Nullable so that an absent key can be told apart from 0: it stays null unless FromJson finds
	/// "Order", and ToJson omits it while null.
	/// </summary>
	private int? _Order = null;
	private int? _MaxSimultaneous3DContents = null;
	private List<long> _MCIds;
	/// <summary>
	/// Null means the key was absent. An empty JSON array gives an empty list, which ToJson writes
	/// back as an empty array.
	/// </summary>
	private List<ContentSDKModel> _Contents;

		public ExperienceSDKModelGenerated(){}

        public ExperienceSDKModelGenerated(JSONObject json)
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

		public virtual int? Order
        {
            get
            {
				return _Order;
            }
            set
            {
				_Order = value;
            }
        }

		public virtual int? MaxSimultaneous3DContents
        {
            get
            {
				return _MaxSimultaneous3DContents;
            }
            set
            {
				_MaxSimultaneous3DContents = value;
            }
        }

		public virtual List<long> MCIds
        {
            get
            {
				return _MCIds;
            }
            set
            {
				_MCIds = value;
            }
        }

		public virtual List<ContentSDKModel> Contents
        {
            get
            {
				return _Contents;
            }
            set
            {
				_Contents = value;
            }
        }

		public override void FromJson(JSONObject json)
        {
            // No HasField guard here: the key is read whatever the input holds, so Id takes
            // whatever GetLong returns for a missing key.
            Id = JsonHelper.GetLong(json, JSON_ID);
            if(JsonHelper.HasField(json, JSON_NAME))
			{
				Name = JsonHelper.GetString(json, JSON_NAME);
			}
            // The cast does not check the int against the enum's defined members, so an undefined
            // number is stored as is.
            ExperienceActivationType = (ExperienceActivationType)JsonHelper.GetInt(json, JSON_EXPERIENCE_ACTIVATION_TYPE);
            if(JsonHelper.HasField(json, JSON_ORDER))
			{
				Order = JsonHelper.GetInt(json, JSON_ORDER);
			}
            if(JsonHelper.HasField(json, JSON_MAX_SIMULTANEOUS3_D_CONTENTS))
			{
				MaxSimultaneous3DContents = JsonHelper.GetInt(json, JSON_MAX_SIMULTANEOUS3_D_CONTENTS);
			}
            if(JsonHelper.HasField(json, JSON_M_C_IDS))
			{
				MCIds = JsonHelper.GetLongList(json, JSON_M_C_IDS);
			}
            if(JsonHelper.HasField(json, JSON_CONTENTS))
			{
				JSONObject jsonContentsList = json.GetField(JSON_CONTENTS);
                // A new list replaces any earlier Contents, so items are never appended to a list
                // left by a previous call. The loop keeps the JSON array's order.
                Contents = new List<ContentSDKModel>();
                for (int i = 0; i < jsonContentsList.list.Count; i++)
                {
                    Contents.Add(new ContentSDKModel(jsonContentsList.list[i]));
                }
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
            // Written unconditionally, like Id, matching FromJson, which reads both without a key
            // check.
            jobj.AddField(JSON_EXPERIENCE_ACTIVATION_TYPE, JsonHelper.format(ExperienceActivationType));
            if(Order != null)
			{
				// The cast unwraps the nullable only after the null check. For example, Order = 3
				// writes an "Order" key with 3, and Order = null writes no key.
				jobj.AddField(JSON_ORDER, JsonHelper.format((int) Order));
            }
            if(MaxSimultaneous3DContents != null)
			{
				jobj.AddField(JSON_MAX_SIMULTANEOUS3_D_CONTENTS, JsonHelper.format((int) MaxSimultaneous3DContents));
            }
            if(MCIds != null)
			{
				JSONObject longList = new JSONObject(JSONObject.Type.ARRAY);
	            for (int i = 0; i < MCIds.Count; i++)
	            {
                    longList.Add(JsonHelper.format(MCIds[i]));
	            }
				jobj.AddField(JSON_M_C_IDS, longList);
            }
            if(Contents != null)
			{
				JSONObject contentArray = new JSONObject(JSONObject.Type.ARRAY);
	            for (int i = 0; i < Contents.Count; i++)
	            {
                    // Each item must be non-null, because its ToJson is called directly.
                    contentArray.Add(Contents[i].ToJson());
	            }
				jobj.AddField(JSON_CONTENTS, contentArray);
            }
            return jobj;
        }

		/// <summary>
		/// Requires a non-null list; the result holds one JSON object per model, in list order.
		/// </summary>
		public static JSONObject ToJsonArray(List<ExperienceSDKModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// Creates one ExperienceSDKModel per element of array.list, in order; an empty array gives
        /// an empty list.
        /// </summary>
        public static List<ExperienceSDKModel> FromJsonArray(JSONObject array)
        {
			List<ExperienceSDKModel> models = new List<ExperienceSDKModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new ExperienceSDKModel(array.list[i]));
            }
            return models;
        }
	}
}
