/*
 * Describes one timeline entry: an item type, item and object names, a transition mode, an
 * optional click-trigger object name and an optional delay, with JSON conversion both ways.
 * FromJson reads the two enum fields unconditionally by casting GetInt results. It reads the four
 * optional fields only when their keys exist. ToJson always writes both enums and writes the
 * optional fields only when they are set. Static helpers turn a JSON array into a list of the
 * concrete BundleTimelineItemModel and back.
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
	public abstract class BundleTimelineItemModelGenerated : ApiBase.Base.ModelBase
	{
		#region Constants
		private const string JSON_ITEM_TYPE = "ItemType";
		private const string JSON_ITEM_NAME = "ItemName";
		private const string JSON_OBJECT_NAME = "ObjectName";
		private const string JSON_TIMELINE_ITEM_TRANSITION = "TimelineItemTransition";
		private const string JSON_CLICK_OBJECT_NAME = "ClickObjectName";
		private const string JSON_DELAY = "Delay";
		#endregion

		#region Members
		private BundleTimelineItemType _ItemType;
		private string _ItemName;
		private string _ObjectName;
		/// <summary>
		/// WithPrevious holds only for instances made with the parameterless constructor, because
		/// FromJson assigns this field from GetInt without a HasField check.
		/// </summary>
		private BundleTimelineItemTransitionType _TimelineItemTransition = BundleTimelineItemTransitionType.WithPrevious;
		private string _ClickObjectName;
		private int? _Delay = null;
		#endregion

		#region Constructors
		public BundleTimelineItemModelGenerated()
		{
		}

		public BundleTimelineItemModelGenerated(JSONObject json) 
		{
			this.FromJson(json);
		}
		#endregion

		#region Properties
		public virtual BundleTimelineItemType ItemType
		{
			get { return _ItemType; }
			set { _ItemType = value; }
		}
		public virtual string ItemName
		{
			get { return _ItemName; }
			set { _ItemName = value; }
		}
		public virtual string ObjectName
		{
			get { return _ObjectName; }
			set { _ObjectName = value; }
		}
		public virtual BundleTimelineItemTransitionType TimelineItemTransition
		{
			get { return _TimelineItemTransition; }
			set { _TimelineItemTransition = value; }
		}
		public virtual string ClickObjectName
		{
			get { return _ClickObjectName; }
			set { _ClickObjectName = value; }
		}
		public virtual int? Delay
		{
			get { return _Delay; }
			set { _Delay = value; }
		}
		#endregion

		#region Methods
		public override void FromJson(JSONObject json)
		{
			// The int from GetInt is cast straight to the enum, and C# allows a cast from a number
			// that names no member, so the field can hold a value outside the declared members.
			ItemType = (BundleTimelineItemType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_ITEM_TYPE);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_ITEM_NAME)) ItemName = ApiBase.Helpers.JsonHelper.GetString(json, JSON_ITEM_NAME);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_OBJECT_NAME)) ObjectName = ApiBase.Helpers.JsonHelper.GetString(json, JSON_OBJECT_NAME);
			TimelineItemTransition = (BundleTimelineItemTransitionType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_TIMELINE_ITEM_TRANSITION);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_CLICK_OBJECT_NAME)) ClickObjectName = ApiBase.Helpers.JsonHelper.GetString(json, JSON_CLICK_OBJECT_NAME);
			// Delay stays null unless the key exists, which lets ToJson tell no delay apart from a
			// delay of 0.
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_DELAY)) Delay = ApiBase.Helpers.JsonHelper.GetInt(json, JSON_DELAY);
		}

		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			json.AddField(JSON_ITEM_TYPE, ApiBase.Helpers.JsonHelper.format(ItemType));
			if (ItemName != null) json.AddField(JSON_ITEM_NAME, ApiBase.Helpers.JsonHelper.format(ItemName));
			if (ObjectName != null) json.AddField(JSON_OBJECT_NAME, ApiBase.Helpers.JsonHelper.format(ObjectName));
			json.AddField(JSON_TIMELINE_ITEM_TRANSITION, ApiBase.Helpers.JsonHelper.format(TimelineItemTransition));
			// Optional strings are omitted only when null; an empty string is still written.
			if (ClickObjectName != null) json.AddField(JSON_CLICK_OBJECT_NAME, ApiBase.Helpers.JsonHelper.format(ClickObjectName));
			if (Delay.HasValue) json.AddField(JSON_DELAY, ApiBase.Helpers.JsonHelper.format(Delay.Value));
			return json;
		}

		public static JSONObject ToJsonArray(List<BundleTimelineItemModel> models)
		{
			JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
			for (int i = 0; i < models.Count; i++) json.Add(models[i].ToJson());
			return json;
		}

		public static List<BundleTimelineItemModel> FromJsonArray(JSONObject array)
		{
			List<BundleTimelineItemModel> models = new List<BundleTimelineItemModel>();
			// The resulting list keeps the array's order; each element is parsed by the
			// BundleTimelineItemModel JSON constructor.
			for (int i = 0; i < array.list.Count; i++) models.Add(new BundleTimelineItemModel(array.list[i]));
			return models;
		}
		#endregion
	}
}
