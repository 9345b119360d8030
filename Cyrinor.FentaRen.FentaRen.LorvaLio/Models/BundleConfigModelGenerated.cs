/*
 * Top-level bundle configuration: two feature flags, the skin container name, lists of skins and
 * timelines, and an optional navigator, serialized to and from a JSONObject. FromJson reads the
 * flags unconditionally. It then builds skin, timeline and navigator models only when their keys
 * are present, each parsed by that model's own JSON constructor. ToJson always writes the flags
 * and the container name, and writes the nested parts only when they are non-null, matching
 * FromJson key for key. The static helpers map arrays of configurations the same way.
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
	public abstract class BundleConfigModelGenerated : ApiBase.Base.ModelBase
	{
		#region Constants
		private const string JSON_HAS_SKIN_CHOOSER = "HasSkinChooser";
		private const string JSON_HAS_TIMELINES = "HasTimelines";
		private const string JSON_SKIN_CONTAINER_NAME = "SkinContainerName";
		private const string JSON_SKINS = "Skins";
		private const string JSON_TIMELINES = "Timelines";
		private const string JSON_NAVIGATOR = "Navigator";
		#endregion

		#region Members
		private bool _HasSkinChooser;
		private bool _HasTimelines;
		/// <summary>
		/// ToJson writes this name with no null check, even when it still holds the default, so
		/// serialized output always carries SkinContainerName.
		/// </summary>
		private string _SkinContainerName = "SkinContainer";
		private List<BundleSkinModel> _Skins;
		private List<BundleTimelineModel> _Timelines;
		private BundleNavigatorModel _Navigator;
		#endregion

		#region Constructors
		public BundleConfigModelGenerated()
		{
		}

		public BundleConfigModelGenerated(JSONObject json) 
		{
			this.FromJson(json);
		}
		#endregion

		#region Properties
		public virtual bool HasSkinChooser
		{
			get { return _HasSkinChooser; }
			set { _HasSkinChooser = value; }
		}
		public virtual bool HasTimelines
		{
			get { return _HasTimelines; }
			set { _HasTimelines = value; }
		}
		public virtual string SkinContainerName
		{
			get { return _SkinContainerName; }
			set { _SkinContainerName = value; }
		}
		public virtual List<BundleSkinModel> Skins
		{
			get { return _Skins; }
			set { _Skins = value; }
		}
		public virtual List<BundleTimelineModel> Timelines
		{
			get { return _Timelines; }
			set { _Timelines = value; }
		}
		public virtual BundleNavigatorModel Navigator
		{
			get { return _Navigator; }
			set { _Navigator = value; }
		}
		#endregion

		#region Methods
		public override void FromJson(JSONObject json)
		{
			// The two flags are read without HasField checks, so every FromJson call overwrites
			// them with whatever GetBool yields for the key.
			HasSkinChooser = ApiBase.Helpers.JsonHelper.GetBool(json, JSON_HAS_SKIN_CHOOSER);
			HasTimelines = ApiBase.Helpers.JsonHelper.GetBool(json, JSON_HAS_TIMELINES);
			// The "SkinContainer" default stays when the key is missing.
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_SKIN_CONTAINER_NAME)) SkinContainerName = ApiBase.Helpers.JsonHelper.GetString(json, JSON_SKIN_CONTAINER_NAME);
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_SKINS)) 
			{
				JSONObject arrayJson = json.GetField(JSON_SKINS);
				// Skins and Timelines are each rebuilt as new lists when their key is present;
				// when the key is absent, a list already on the object is left as it is.
				Skins = new List<BundleSkinModel>();
				for(int i = 0; i < arrayJson.list.Count; i++) Skins.Add(new BundleSkinModel(arrayJson.list[i]));
			}
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_TIMELINES)) 
			{
				JSONObject arrayJson = json.GetField(JSON_TIMELINES);
				Timelines = new List<BundleTimelineModel>();
				for(int i = 0; i < arrayJson.list.Count; i++) Timelines.Add(new BundleTimelineModel(arrayJson.list[i]));
			}
			// The navigator object is handed whole to BundleNavigatorModel, which reads its own
			// RootObjectId key.
			if (ApiBase.Helpers.JsonHelper.HasField(json, JSON_NAVIGATOR)) Navigator = new BundleNavigatorModel(json.GetField(JSON_NAVIGATOR));
		}

		public override JSONObject ToJson()
		{
			JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
			json.AddField(JSON_HAS_SKIN_CHOOSER, ApiBase.Helpers.JsonHelper.format(HasSkinChooser));
			json.AddField(JSON_HAS_TIMELINES, ApiBase.Helpers.JsonHelper.format(HasTimelines));
			json.AddField(JSON_SKIN_CONTAINER_NAME, ApiBase.Helpers.JsonHelper.format(SkinContainerName));
			if (Skins != null) 
			{
				JSONObject array = new JSONObject(JSONObject.Type.ARRAY);
				for (int i = 0; i < Skins.Count; i++) array.Add(Skins[i].ToJson());
				json.AddField(JSON_SKINS, array);
			}
			if (Timelines != null) 
			{
				JSONObject array = new JSONObject(JSONObject.Type.ARRAY);
				for (int i = 0; i < Timelines.Count; i++) array.Add(Timelines[i].ToJson());
				json.AddField(JSON_TIMELINES, array);
			}
			// A null navigator leaves the key out, and FromJson then leaves Navigator null when
			// reading it back.
			if(Navigator!=null) json.AddField(JSON_NAVIGATOR, Navigator.ToJson());
			return json;
		}

		/// <summary>
		/// models must be non-null with non-null elements, since Count and each element's ToJson
		/// are called directly.
		/// </summary>
		public static JSONObject ToJsonArray(List<BundleConfigModel> models)
		{
			JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
			for (int i = 0; i < models.Count; i++) json.Add(models[i].ToJson());
			return json;
		}

		public static List<BundleConfigModel> FromJsonArray(JSONObject array)
		{
			List<BundleConfigModel> models = new List<BundleConfigModel>();
			for (int i = 0; i < array.list.Count; i++) models.Add(new BundleConfigModel(array.list[i]));
			return models;
		}
		#endregion
	}
}
