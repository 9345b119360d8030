using System;
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using System.Linq;
using ApiBase.Helpers;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Class SkinSDKModel.
	/// </summary>
	[System.Serializable]
	public abstract class SkinSDKModelGenerated : ApiBase.Base.ModelBase
	{
		/// <summary>
		/// Name of the skin
		/// </summary>
		private const string JSON_NAME = "Name";
		/// <summary>
		/// The description of the skin
		/// </summary>
		private const string JSON_DESCRIPTION = "Description";
		/// <summary>
		/// Skin Identifier
		/// </summary>
		private const string JSON_SKIN_KEY = "SkinKey";
		/// <summary>
		/// ImageMC Id in ImageMC
		/// </summary>
		private const string JSON_IMAGE_M_C_ID = "ImageMCId";

		public SkinSDKModelGenerated()
		{
		}
		/// <summary>
		/// Field initializers run first, then FromJson fills the fields from the JSON object.
		/// </summary>
		public SkinSDKModelGenerated(JSONObject json)
		{
			this.FromJson(json);
		}

		/// <summary>
		/// Name of the skin
		/// </summary>
		private string _Name;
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

		/// <summary>
		/// The description of the skin
		/// </summary>
		private string _Description;
		public virtual string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		/// <summary>
		/// Skin Identifier
		/// </summary>
		private string _SkinKey;
		public virtual string SkinKey
		{
			get
			{
				return _SkinKey;
			}
			set
			{
				_SkinKey = value;
			}
		}

		/// <summary>
		/// ImageMC Id in ImageMC
		/// </summary>
		private long? _ImageMCId;
		public virtual long? ImageMCId
		{
			get
			{
				return _ImageMCId;
			}
			set
			{
				_ImageMCId = value;
			}
		}

		/// <summary>
		/// Name and SkinKey are read unconditionally; Description and ImageMCId are only set when
		/// their keys exist and otherwise stay null.
		/// </summary>
		public override void FromJson(JSONObject json)
		{
			this.Name = JsonHelper.GetString(json, JSON_NAME);

			if (JsonHelper.HasField(json, JSON_DESCRIPTION))
				this.Description = JsonHelper.GetString(json, JSON_DESCRIPTION);

			this.SkinKey = JsonHelper.GetString(json, JSON_SKIN_KEY);

			if (JsonHelper.HasField(json, JSON_IMAGE_M_C_ID))
				this.ImageMCId = JsonHelper.GetLong(json, JSON_IMAGE_M_C_ID);
		}
		
		/// <summary>
		/// Name and SkinKey are always written, even when null; Description and ImageMCId are left
		/// out when null so an absent key round-trips.
		/// </summary>
		public override JSONObject ToJson()
		{
			JSONObject data = new JSONObject(JSONObject.Type.OBJECT);

			data.AddField(JSON_NAME, JsonHelper.format(this.Name));

			if (this.Description != null)
				data.AddField(JSON_DESCRIPTION, JsonHelper.format(this.Description));

			data.AddField(JSON_SKIN_KEY, JsonHelper.format(this.SkinKey));

			// Only the Value is written, so a null ImageMCId produces no key and reads back as
			// null.
			if (this.ImageMCId != null)
				data.AddField(JSON_IMAGE_M_C_ID, JsonHelper.format(this.ImageMCId.Value));

			return data;
		}


		/// <summary>
		/// Convert a list of models to a json array
		/// </summary>
		public static JSONObject ToJsonArray(List<SkinSDKModel> models)
		{
			// Models are added in list order; an empty list yields an empty JSON array.
			var array = new JSONObject(JSONObject.Type.ARRAY);
			for (var i = 0; i < models.Count; i++)
				array.Add(models[i].ToJson());
			return array;
		}

		/// <summary>
		/// Convert from json array to list of models
		/// </summary>
		public static List<SkinSDKModel> FromJsonArray(JSONObject array)
		{
			// Each element of array.list becomes a SkinSDKModel, so list order and length follow
			// the array.
			var models = new List<SkinSDKModel>();
			for (var i = 0; i < array.list.Count; i++)
				models.Add(new SkinSDKModel(array.list[i]));
			return models;
		}

	}
}
