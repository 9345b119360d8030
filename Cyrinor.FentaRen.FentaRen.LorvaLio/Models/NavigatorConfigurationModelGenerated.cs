// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file NavigatorConfigurationModel.cs to override members or to add new methods.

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
	/// Abstract base holding whether next-content navigation is included and an optional button
	/// image path, plus the JSON conversion used by NavigatorConfigurationModel.
	/// </summary>
	[Serializable]
	public abstract class NavigatorConfigurationModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		/// <summary>
		/// IncludeNextContentNavigation starts true from its initializer, and the image path starts
		/// null.
		/// </summary>
		public NavigatorConfigurationModelGenerated() : base() {}

        /// <summary>
        /// Runs the virtual FromJson during construction, which replaces the true default with the
        /// parsed flag.
        /// </summary>
        public NavigatorConfigurationModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        private const string JSON_INCLUDE_NEXT_CONTENT_NAVIGATION = "IncludeNextContentNavigation";
        private const string JSON_NEXT_CONTENT_BUTTON_IMAGE_PATH = "NextContentButtonImagePath";
    #endregion
    #region Internal member variable declarations
        /// <summary>
        /// The true default holds only for parameterless construction; FromJson always assigns this
        /// flag.
        /// </summary>
        private bool _IncludeNextContentNavigation = true;
        private string _NextContentButtonImagePath;
    #endregion
    #region Public Properties
        public virtual bool IncludeNextContentNavigation
	    {
		    get { return this._IncludeNextContentNavigation;}
            set {
					this._IncludeNextContentNavigation = value;
				}
        }
        public virtual string NextContentButtonImagePath
	    {
		    get { return this._NextContentButtonImagePath;}
            set {
					this._NextContentButtonImagePath = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// Read without HasField, so a missing key does not fall back to true; the result is
			// whatever JsonHelper.GetBool yields. The image path is optional and is kept unchanged
			// when absent.
			this.IncludeNextContentNavigation = JsonHelper.GetBool(json, JSON_INCLUDE_NEXT_CONTENT_NAVIGATION);
			if(JsonHelper.HasField(json, JSON_NEXT_CONTENT_BUTTON_IMAGE_PATH))
				this.NextContentButtonImagePath = JsonHelper.GetString(json, JSON_NEXT_CONTENT_BUTTON_IMAGE_PATH);
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            // The flag is always written, and the path only when non-null. A null path therefore
            // becomes a missing key, and reading that JSON back leaves the path null.
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_INCLUDE_NEXT_CONTENT_NAVIGATION, JsonHelper.format(this.IncludeNextContentNavigation));
            if(this.NextContentButtonImagePath != null)
            	json.AddField(JSON_NEXT_CONTENT_BUTTON_IMAGE_PATH, JsonHelper.format(this.NextContentButtonImagePath));
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Serializes in list order. A null list throws at models.Count, and an empty list gives an
	    /// empty array.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<NavigatorConfigurationModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Builds one NavigatorConfigurationModel per entry of array.list, in order, through the
	    /// JSON constructor.
	    /// </summary>
	    public static List<NavigatorConfigurationModel> FromJsonArray(JSONObject array) {
	        List<NavigatorConfigurationModel> result = new List<NavigatorConfigurationModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new NavigatorConfigurationModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // NavigatorConfigurationModelGenerated.cs
}
