/*
 * Holds a single optional root object id for navigation and converts it to and from a JSONObject,
 * with static helpers for arrays. The id is read only when its key exists and written only when it
 * is non-null, so a missing id round-trips as an absent key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	[Serializable]
	public abstract class BundleNavigatorModelGenerated : ApiBase.Base.ModelBase
	{
		#region Constants
		private const string JSON_ROOT_OBJECT_ID = "RootObjectId";
		#endregion

		#region Members
		private string _RootObjectId;
		#endregion

		#region Constructors
		public BundleNavigatorModelGenerated()
		{
		}

		public BundleNavigatorModelGenerated(JSONObject json) 
		{
			// FromJson is virtual, so an override in a derived class runs from here, before that
			// class's own constructor body.
			this.FromJson(json);
		}
		#endregion

		#region Properties
		public virtual string RootObjectId
		{
			get { return _RootObjectId; }
			set { _RootObjectId = value; }
		}
		#endregion

		#region Methods
		public override void FromJson(JSONObject json)
		{
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ROOT_OBJECT_ID)) RootObjectId = ApiBase.Helpers.JsonHelper.GetString(json, JSON_ROOT_OBJECT_ID);
		}

		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			if (RootObjectId != null) json.AddField(JSON_ROOT_OBJECT_ID, ApiBase.Helpers.JsonHelper.format(RootObjectId));
			return json;
		}

		public static JSONObject ToJsonArray(List<BundleNavigatorModel> models)
		{
			JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
			for (int i = 0; i < models.Count; i++) json.Add(models[i].ToJson());
			return json;
		}

		public static List<BundleNavigatorModel> FromJsonArray(JSONObject array)
		{
			List<BundleNavigatorModel> models = new List<BundleNavigatorModel>();
			// Elements are parsed in order into new BundleNavigatorModel instances.
			for (int i = 0; i < array.list.Count; i++) models.Add(new BundleNavigatorModel(array.list[i]));
			return models;
		}
		#endregion
	}
}
