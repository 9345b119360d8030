// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Concrete menu settings model. Its constructors forward to MenuConfigurationModelGenerated,
	/// so the JSON constructor sets all four flags, and FromJsonArray creates instances of this
	/// type.
	/// </summary>
	public class MenuConfigurationModel : MenuConfigurationModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public MenuConfigurationModel() : base() {}

        public MenuConfigurationModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // MenuConfigurationModel.cs
}
