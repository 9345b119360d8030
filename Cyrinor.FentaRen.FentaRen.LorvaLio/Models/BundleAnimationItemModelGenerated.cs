/*
 * Holds one animation step (an object tag, an enum transition, an optional click-trigger tag and
 * an optional delay) and converts it to and from a JSONObject. FromJson reads each key through
 * JsonHelper and skips absent optional keys, so their current values stay. ToJson writes the same
 * keys back, leaving out null strings and an unset Delay. The static array helpers map a JSON
 * array to a list of the concrete BundleAnimationItemModel and back, keeping element order.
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
	public abstract class BundleAnimationItemModelGenerated : ApiBase.Base.ModelBase
	{
		#region Constants
		private const string JSON_OBJECT_TAG = "ObjectTag";
		private const string JSON_ANIMATION_TRANSITION = "AnimationTransition";
		private const string JSON_CLICK_OBJECT_TAG = "ClickObjectTag";
		private const string JSON_DELAY = "Delay";
		#endregion

		#region Members
		private string _ObjectTag;
		private BundleAnimationTransitionType _AnimationTransition;
		private string _ClickObjectTag;
		/// <summary>
		/// Null means no delay was given; ToJson then omits the key, so the null survives a round
		/// trip.
		/// </summary>
		private int? _Delay = null;
		#endregion

		#region Constructors
		public BundleAnimationItemModelGenerated()
		{
		}

		public BundleAnimationItemModelGenerated(JSONObject json) 
		{
			this.FromJson(json);
		}
		#endregion

		#region Properties
		public virtual string ObjectTag
		{
			get { return _ObjectTag; }
			set { _ObjectTag = value; }
		}
		public virtual BundleAnimationTransitionType AnimationTransition
		{
			get { return _AnimationTransition; }
			set { _AnimationTransition = value; }
		}
		public virtual string ClickObjectTag
		{
			get { return _ClickObjectTag; }
			set { _ClickObjectTag = value; }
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
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_OBJECT_TAG)) ObjectTag = ApiBase.Helpers.JsonHelper.GetString(json, JSON_OBJECT_TAG);
			// Unlike the other keys, AnimationTransition is read without a HasField check, so
			// whatever GetInt yields is cast to the enum and replaces any earlier value.
			AnimationTransition = (BundleAnimationTransitionType)ApiBase.Helpers.JsonHelper.GetInt(json, JSON_ANIMATION_TRANSITION);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_CLICK_OBJECT_TAG)) ClickObjectTag = ApiBase.Helpers.JsonHelper.GetString(json, JSON_CLICK_OBJECT_TAG);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_DELAY)) Delay = ApiBase.Helpers.JsonHelper.GetInt(json, JSON_DELAY);
		}

		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			if (ObjectTag != null) json.AddField(JSON_OBJECT_TAG, ApiBase.Helpers.JsonHelper.format(ObjectTag));
			json.AddField(JSON_ANIMATION_TRANSITION, ApiBase.Helpers.JsonHelper.format(AnimationTransition));
			if (ClickObjectTag != null) json.AddField(JSON_CLICK_OBJECT_TAG, ApiBase.Helpers.JsonHelper.format(ClickObjectTag));
			// A delay of 0 is still written, since only HasValue is tested; for example Delay =
			// 250 gives the field Delay: 250.
			if (Delay.HasValue) json.AddField(JSON_DELAY, ApiBase.Helpers.JsonHelper.format(Delay.Value));
			return json;
		}

		public static JSONObject ToJsonArray(List<BundleAnimationItemModel> models)
		{
			JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
			for (int i = 0; i < models.Count; i++) json.Add(models[i].ToJson());
			return json;
		}

		public static List<BundleAnimationItemModel> FromJsonArray(JSONObject array)
		{
			List<BundleAnimationItemModel> models = new List<BundleAnimationItemModel>();
			// Each element becomes a new BundleAnimationItemModel whose constructor parses it; an
			// empty array gives an empty list.
			for (int i = 0; i < array.list.Count; i++) models.Add(new BundleAnimationItemModel(array.list[i]));
			return models;
		}
		#endregion
	}
}
