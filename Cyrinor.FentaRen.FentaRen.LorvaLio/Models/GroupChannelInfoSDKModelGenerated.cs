/*
 * Converts a group channel record, a long Id plus optional Name, ChannelId and ImageUrl strings,
 * to and from a flat JSON object. Id is read and written unconditionally. Each string is read only
 * when its key exists and written only when non-null, so a null string survives a round trip. The
 * static helpers apply the same mapping to lists of GroupChannelInfoSDKModel.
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
    public abstract class GroupChannelInfoSDKModelGenerated : ModelBase
    {
         	private const string JSON_ID = "Id";
	private const string JSON_NAME = "Name";
	private const string JSON_CHANNEL_ID = "ChannelId";
	private const string JSON_IMAGE_URL = "ImageUrl";

        private long _Id;
	private string _Name;
	/// <summary>
	/// ChannelId is a string, not a number like Id, and is copied through FromJson and ToJson
	/// without parsing.
	/// </summary>
	private string _ChannelId;
	private string _ImageUrl;

		public GroupChannelInfoSDKModelGenerated(){}

        public GroupChannelInfoSDKModelGenerated(JSONObject json)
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

		public virtual string ChannelId
        {
            get
            {
				return _ChannelId;
            }
            set
            {
				_ChannelId = value;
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

		public override void FromJson(JSONObject json)
        {
            // No key check for Id: it is assigned from GetLong even when the input lacks the key.
            Id = JsonHelper.GetLong(json, JSON_ID);
            // On a reused instance, a missing key leaves the old string in place rather than
            // clearing it.
            if(JsonHelper.HasField(json, JSON_NAME))
			{
				Name = JsonHelper.GetString(json, JSON_NAME);
			}
            if(JsonHelper.HasField(json, JSON_CHANNEL_ID))
			{
				ChannelId = JsonHelper.GetString(json, JSON_CHANNEL_ID);
			}
            if(JsonHelper.HasField(json, JSON_IMAGE_URL))
			{
				ImageUrl = JsonHelper.GetString(json, JSON_IMAGE_URL);
			}

        }

        public override JSONObject ToJson()
        {
            JSONObject jobj = new JSONObject(JSONObject.Type.OBJECT);
            jobj.AddField(JSON_ID, JsonHelper.format(Id));
            // Example: Id 7, Name "A", ChannelId null and ImageUrl null write only the Id and Name
            // keys.
            if(Name != null)
			{
				jobj.AddField(JSON_NAME, JsonHelper.format(Name));
            }
            if(ChannelId != null)
			{
				jobj.AddField(JSON_CHANNEL_ID, JsonHelper.format(ChannelId));
            }
            if(ImageUrl != null)
			{
				jobj.AddField(JSON_IMAGE_URL, JsonHelper.format(ImageUrl));
            }
            return jobj;
        }

		public static JSONObject ToJsonArray(List<GroupChannelInfoSDKModel> models)
        {
	        JSONObject jobj = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < models.Count; i++)
            {
                jobj.Add(models[i].ToJson());
            }
            return jobj;
        }

        /// <summary>
        /// Builds a new model per element of array.list, keeping their order; an empty array yields
        /// an empty list.
        /// </summary>
        public static List<GroupChannelInfoSDKModel> FromJsonArray(JSONObject array)
        {
			List<GroupChannelInfoSDKModel> models = new List<GroupChannelInfoSDKModel>();
            for (int i = 0; i < array.list.Count; i++)
            {
                models.Add(new GroupChannelInfoSDKModel(array.list[i]));
            }
            return models;
        }
	}
}
