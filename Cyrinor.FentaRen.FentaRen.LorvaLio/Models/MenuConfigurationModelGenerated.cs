// WARNING: This code is auto generated. Any changes made manually will be overwritten.
//			Use the file MenuConfigurationModel.cs to override members or to add new methods.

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
	/// Abstract base holding four menu visibility flags and their JSON conversion. No key is
	/// optional: each one is read and written on every call.
	/// </summary>
	[Serializable]
	public abstract class MenuConfigurationModelGenerated : ModelBase
	{
		#region Constructors ---------------------------------------------------		
		/// <summary>
		/// Starts with ShowExit and ShowComplementaryView true and the other two flags false, taken
		/// from the field initializers.
		/// </summary>
		public MenuConfigurationModelGenerated() : base() {}

        /// <summary>
        /// FromJson, a virtual method, runs inside this constructor and overwrites all four
        /// initializer defaults.
        /// </summary>
        public MenuConfigurationModelGenerated(JSONObject json) : base() 
        { 
            FromJson(json); 
        } 
		#endregion         //-------------------------------------- Constructors \\
		
		#region Serialization methods ------------------------------------------
    #region Serialization constants

        private const string JSON_SHOW_EXIT = "ShowExit";
        private const string JSON_SHOW_TUTORIAL = "ShowTutorial";
        private const string JSON_SHOW_SYNC = "ShowSync";
        private const string JSON_SHOW_COMPLEMENTARY_VIEW = "ShowComplementaryView";
    #endregion
    #region Internal member variable declarations
        /// <summary>
        /// These true defaults apply only to instances made with the parameterless constructor;
        /// FromJson assigns every flag whether or not its key is present.
        /// </summary>
        private bool _ShowExit = true;
        private bool _ShowTutorial;
        private bool _ShowSync;
        private bool _ShowComplementaryView = true;
    #endregion
    #region Public Properties
        public virtual bool ShowExit
	    {
		    get { return this._ShowExit;}
            set {
					this._ShowExit = value;
				}
        }
        public virtual bool ShowTutorial
	    {
		    get { return this._ShowTutorial;}
            set {
					this._ShowTutorial = value;
				}
        }
        public virtual bool ShowSync
	    {
		    get { return this._ShowSync;}
            set {
					this._ShowSync = value;
				}
        }
        public virtual bool ShowComplementaryView
	    {
		    get { return this._ShowComplementaryView;}
            set {
					this._ShowComplementaryView = value;
				}
        }
    #endregion
    #region Methods
        	/// <summary>
        /// Fills this instance from a JSON object.
        /// </summary>
        /// <param name="json">The JSON object to read.</param>
		public override void FromJson(JSONObject json) {			
			// There is no HasField guard on any key, so a missing key produces whatever
			// JsonHelper.GetBool returns for it, not the field initializer's default.
			this.ShowExit = JsonHelper.GetBool(json, JSON_SHOW_EXIT);
			this.ShowTutorial = JsonHelper.GetBool(json, JSON_SHOW_TUTORIAL);
			this.ShowSync = JsonHelper.GetBool(json, JSON_SHOW_SYNC);
			this.ShowComplementaryView = JsonHelper.GetBool(json, JSON_SHOW_COMPLEMENTARY_VIEW);
		}
		// End of FromJson method
		
        /// <summary>
        /// Serializes the instance to a JSON object
        /// <returns>JSON object that represents the given object.</returns>
        /// </summary>
		public override JSONObject ToJson() {
            // Always writes all four keys, so the output is complete even for a default-built
            // instance. For example, a fresh model gives ShowExit and ShowComplementaryView true,
            // and ShowTutorial and ShowSync false.
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            json.AddField(JSON_SHOW_EXIT, JsonHelper.format(this.ShowExit));
            json.AddField(JSON_SHOW_TUTORIAL, JsonHelper.format(this.ShowTutorial));
            json.AddField(JSON_SHOW_SYNC, JsonHelper.format(this.ShowSync));
            json.AddField(JSON_SHOW_COMPLEMENTARY_VIEW, JsonHelper.format(this.ShowComplementaryView));
			return json;
		} // End of ToJson method

	    /// <summary>
	    /// Serializes in list order. A null list throws at models.Count, and an empty list gives an
	    /// empty array.
	    /// </summary>
	    public static JSONObject ToJsonArray(List<MenuConfigurationModel> models) {
	        JSONObject result = new JSONObject(JSONObject.Type.ARRAY);

	        for (int i = 0; i < models.Count; i++)
	        {
	            result.Add(models[i].ToJson());
	        }

	        return result;
	    }

	    /// <summary>
	    /// Each entry of array.list goes through the JSON constructor, so every resulting model has
	    /// all four flags assigned by FromJson.
	    /// </summary>
	    public static List<MenuConfigurationModel> FromJsonArray(JSONObject array) {
	        List<MenuConfigurationModel> result = new List<MenuConfigurationModel>();

            for (int i = 0; i < array.list.Count; i++)
            {
                result.Add(new MenuConfigurationModel(array.list[i]));
            }

	        return result;
	    }
    #endregion
		#endregion      //-------------------------------- Serialization methods \\
	} // MenuConfigurationModelGenerated.cs
}
