// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file ProjectFeaturesSDKModel.cs to override members or to add new methods.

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
	/// Generated base for project features; customize in ProjectFeaturesSDKModel.
	/// </summary>
	[Serializable]
	public abstract class ProjectFeaturesSDKModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		public ProjectFeaturesSDKModelGenerated() : base() {}

        public ProjectFeaturesSDKModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        private const string JSON_LOGO = "Logo";
    #endregion
    #region Internal member variable declarations
        /// <summary>
        /// LogoType.Required is the default only without JSON; FromJson always overwrites it.
        /// </summary>
        private Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.LogoType _Logo = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.LogoType.Required;
    #endregion
    #region Public Properties
        public virtual Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.LogoType Logo
	    {
		    get { return this._Logo;}
            set {
					this._Logo = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// Read without HasField; an absent or unknown code is cast to LogoType unchecked.
			this.Logo = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.LogoType)JsonHelper.GetInt(json, JSON_LOGO);
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            // Logo is always written.
            json.AddField(JSON_LOGO, JsonHelper.format(this.Logo));
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Order is kept; a null list or null element throws.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<ProjectFeaturesSDKModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Requires a non-null array; creates one model per element.
	    /// </summary>
	    public static List<ProjectFeaturesSDKModel> FromJsonArray(JSONObject array) {
	        List<ProjectFeaturesSDKModel> result = new List<ProjectFeaturesSDKModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new ProjectFeaturesSDKModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // ProjectFeaturesSDKModelGenerated.cs
}
