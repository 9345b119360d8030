/*
 * Holds a named animation as an ordered list of BundleAnimationItemModel entries and converts it
 * to and from a JSONObject. FromJson builds each item through the item's JSON constructor, and
 * ToJson puts each item's ToJson output into a nested array, so the item class handles its own
 * fields. The static helpers do the same mapping for whole arrays of animations.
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
	public abstract class BundleAnimationModelGenerated : ApiBase.Base.ModelBase
	{
		#region Constants
		private const string JSON_NAME = "Name";
		private const string JSON_ANIMATION_ITEMS = "AnimationItems";
		#endregion

		#region Members
		private string _Name;
		/// <summary>
		/// Stays null until it is set or until FromJson sees the AnimationItems key; ToJson keeps
		/// null and empty apart.
		/// </summary>
		private List<BundleAnimationItemModel> _AnimationItems;
		#endregion

		#region Constructors
		public BundleAnimationModelGenerated()
		{
		}

		public BundleAnimationModelGenerated(JSONObject json) 
		{
			this.FromJson(json);
		}
		#endregion

		#region Properties
		public virtual string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		public virtual List<BundleAnimationItemModel> AnimationItems
		{
			get { return _AnimationItems; }
			set { _AnimationItems = value; }
		}
		#endregion

		#region Methods
		public override void FromJson(JSONObject json)
		{
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_NAME)) Name = ApiBase.Helpers.JsonHelper.GetString(json, JSON_NAME);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ANIMATION_ITEMS)) 
			{
				JSONObject arrayJson = json.GetField(JSON_ANIMATION_ITEMS);
				// A present key always replaces the list with a fresh one, so calling FromJson
				// again does not append to earlier items.
				AnimationItems = new List<BundleAnimationItemModel>();
				for(int i = 0; i < arrayJson.list.Count; i++) AnimationItems.Add(new BundleAnimationItemModel(arrayJson.list[i]));
			}
		}

		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			if (Name != null) json.AddField(JSON_NAME, ApiBase.Helpers.JsonHelper.format(Name));
			// A null list omits the key, while an empty list writes an empty array.
			if (AnimationItems != null) 
			{
				JSONObject array = new JSONObject(JSONObject.Type.ARRAY);
				for (int i = 0; i < AnimationItems.Count; i++) array.Add(AnimationItems[i].ToJson());
				json.AddField(JSON_ANIMATION_ITEMS, array);
			}
			return json;
		}

		public static JSONObject ToJsonArray(List<BundleAnimationModel> models)
		{
			JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
			for (int i = 0; i < models.Count; i++) json.Add(models[i].ToJson());
			return json;
		}

		public static List<BundleAnimationModel> FromJsonArray(JSONObject array)
		{
			List<BundleAnimationModel> models = new List<BundleAnimationModel>();
			for (int i = 0; i < array.list.Count; i++) models.Add(new BundleAnimationModel(array.list[i]));
			return models;
		}
		#endregion
	}
}
