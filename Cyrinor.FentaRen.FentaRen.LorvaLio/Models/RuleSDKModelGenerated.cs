// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file RuleSDKModel.cs to override members or to add new methods.

using System;

using System.Collections.Generic;

using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

using ApiBase.Base;
using ApiBase.Exceptions;
using ApiBase.Helpers;



namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Abstract base holding a content rule: a rule type plus an optional number, optional text,
	/// and optional start and end times, with JSON conversion inherited by RuleSDKModel. Only
	/// RuleType is mandatory, for reading and for writing.
	/// </summary>
	[Serializable]
	public abstract class RuleSDKModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		/// <summary>
		/// RuleType holds the enum's zero value, and all four optional values are null.
		/// </summary>
		public RuleSDKModelGenerated() : base() {}

        /// <summary>
        /// The virtual FromJson is called during construction, so a subclass override runs before
        /// the subclass constructor body.
        /// </summary>
        public RuleSDKModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        private const string JSON_RULE_TYPE = "RuleType";
        private const string JSON_VALUE_LONG = "ValueLong";
        private const string JSON_VALUE_TEXT = "ValueText";
        private const string JSON_START_DATE = "StartDate";
        private const string JSON_END_DATE = "EndDate";
    #endregion
    #region Internal member variable declarations
        private Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentRuleType _RuleType;
        /// <summary>
        /// The nullable and reference fields use null for absent; ToJson omits such keys, so
        /// absence survives a round trip.
        /// </summary>
        private System.Nullable<long> _ValueLong = null;
        private string _ValueText;
        private System.Nullable<System.DateTimeOffset> _StartDate = null;
        private System.Nullable<System.DateTimeOffset> _EndDate = null;
    #endregion
    #region Public Properties
        public virtual Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentRuleType RuleType
	    {
		    get { return this._RuleType;}
            set {
					this._RuleType = value;
				}
        }
        public virtual System.Nullable<long> ValueLong
	    {
		    get { return this._ValueLong;}
            set {
					this._ValueLong = value;
				}
        }
        public virtual string ValueText
	    {
		    get { return this._ValueText;}
            set {
					this._ValueText = value;
				}
        }
        public virtual System.Nullable<System.DateTimeOffset> StartDate
	    {
		    get { return this._StartDate;}
            set {
					this._StartDate = value;
				}
        }
        public virtual System.Nullable<System.DateTimeOffset> EndDate
	    {
		    get { return this._EndDate;}
            set {
					this._EndDate = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// RuleType is read with no HasField check and cast from an int. C# accepts any integer
			// here, so an unnamed value is stored unchanged.
			this.RuleType = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ContentRuleType)JsonHelper.GetInt(json, JSON_RULE_TYPE);
			// Each optional key is assigned only when present. When FromJson is called on an
			// existing instance, a missing key keeps the old value instead of clearing it.
			if(JsonHelper.HasField(json, JSON_VALUE_LONG))
				this.ValueLong = new System.Nullable<long>(JsonHelper.GetLong(json, JSON_VALUE_LONG));
			if(JsonHelper.HasField(json, JSON_VALUE_TEXT))
				this.ValueText = JsonHelper.GetString(json, JSON_VALUE_TEXT);
			// Either date may be present without the other; each is parsed by
			// JsonHelper.GetDateTimeOffset and wrapped in a Nullable.
			if(JsonHelper.HasField(json, JSON_START_DATE))
				this.StartDate = new System.Nullable<System.DateTimeOffset>(JsonHelper.GetDateTimeOffset(json, JSON_START_DATE));
			if(JsonHelper.HasField(json, JSON_END_DATE))
				this.EndDate = new System.Nullable<System.DateTimeOffset>(JsonHelper.GetDateTimeOffset(json, JSON_END_DATE));
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            // RuleType is always written, and the other four values only when set. For example, a
            // rule with only ValueLong 5 produces just the RuleType and ValueLong keys.
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_RULE_TYPE, JsonHelper.format(this.RuleType));
            if(this.ValueLong.HasValue)
            	json.AddField(JSON_VALUE_LONG, JsonHelper.format(this.ValueLong.Value));
            if(this.ValueText != null)
            	json.AddField(JSON_VALUE_TEXT, JsonHelper.format(this.ValueText));
            if(this.StartDate.HasValue)
            	json.AddField(JSON_START_DATE, JsonHelper.format(this.StartDate.Value));
            if(this.EndDate.HasValue)
            	json.AddField(JSON_END_DATE, JsonHelper.format(this.EndDate.Value));
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Serializes in list order. A null list throws at models.Count, and an empty one yields an
	    /// empty array.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<RuleSDKModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Turns each entry of array.list into a RuleSDKModel via the JSON constructor, in order.
	    /// </summary>
	    public static List<RuleSDKModel> FromJsonArray(JSONObject array) {
	        List<RuleSDKModel> result = new List<RuleSDKModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new RuleSDKModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // RuleSDKModelGenerated.cs
}
