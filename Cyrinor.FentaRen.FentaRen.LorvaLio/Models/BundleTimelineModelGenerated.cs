/*
 * Holds a named timeline with a play mode and an ordered list of BundleTimelineItemModel entries,
 * and converts it to and from a JSONObject. FromJson parses each item through the item's JSON
 * constructor, and ToJson puts each item into a nested array, so only the item class handles item
 * fields. Static helpers map JSON arrays of timelines to lists and back.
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
	public abstract class BundleTimelineModelGenerated : ApiBase.Base.ModelBase
	{
		#region Constants
		private const string JSON_NAME = "Name";
		private const string JSON_PLAY_MODE = "PlayMode";
		private const string JSON_TIMELINE_ITEMS = "TimelineItems";
		#endregion

		#region Members
		private string _Name;
		/// <summary>
		/// Loop applies only to instances built with the parameterless constructor; FromJson
		/// overwrites PlayMode from GetInt whether or not the key exists.
		/// </summary>
		private BundleTimelinePlayModeType _PlayMode = BundleTimelinePlayModeType.Loop;
		private List<BundleTimelineItemModel> _TimelineItems;
		#endregion

		#region Constructors
		public BundleTimelineModelGenerated()
		{
		}

		public BundleTimelineModelGenerated(JSONObject json) 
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
		public virtual BundleTimelinePlayModeType PlayMode
		{
			get { return _PlayMode; }
			set { _PlayMode = value; }
		}
		public virtual List<BundleTimelineItemModel> TimelineItems
		{
			get { return _TimelineItems; }
			set { _TimelineItems = value; }
		}
		#endregion

		#region Methods
		public override void FromJson(JSONObject json)
		{
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_NAME)) Name = ApiBase.Helpers.JsonHelper.GetString(json, JSON_NAME);
			PlayMode = (BundleTimelinePlayModeType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_PLAY_MODE);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_TIMELINE_ITEMS)) 
			{
				JSONObject arrayJson = json.GetField(JSON_TIMELINE_ITEMS);
				// A present key replaces the list with a new one rather than adding to the
				// existing items.
				TimelineItems = new List<BundleTimelineItemModel>();
				for(int i = 0; i < arrayJson.list.Count; i++) TimelineItems.Add(new BundleTimelineItemModel(arrayJson.list[i]));
			}
		}

		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			if (Name != null) json.AddField(JSON_NAME, ApiBase.Helpers.JsonHelper.format(Name));
			json.AddField(JSON_PLAY_MODE, ApiBase.Helpers.JsonHelper.format(PlayMode));
			// A null list omits TimelineItems entirely, while an empty list writes an empty array,
			// which FromJson reads back as an empty list rather than null.
			if (TimelineItems != null) 
			{
				JSONObject array = new JSONObject(JSONObject.Type.ARRAY);
				for (int i = 0; i < TimelineItems.Count; i++) array.Add(TimelineItems[i].ToJson());
				json.AddField(JSON_TIMELINE_ITEMS, array);
			}
			return json;
		}

		public static JSONObject ToJsonArray(List<BundleTimelineModel> models)
		{
			JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
			for (int i = 0; i < models.Count; i++) json.Add(models[i].ToJson());
			return json;
		}

		public static List<BundleTimelineModel> FromJsonArray(JSONObject array)
		{
			List<BundleTimelineModel> models = new List<BundleTimelineModel>();
			for (int i = 0; i < array.list.Count; i++) models.Add(new BundleTimelineModel(array.list[i]));
			return models;
		}
		#endregion
	}
}
