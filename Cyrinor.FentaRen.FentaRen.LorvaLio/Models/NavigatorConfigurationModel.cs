// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Concrete navigation settings model. Its constructors forward to
	/// NavigatorConfigurationModelGenerated, whose JSON constructor fills both properties, and
	/// FromJsonArray produces instances of this class.
	/// </summary>
	public class NavigatorConfigurationModel : NavigatorConfigurationModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public NavigatorConfigurationModel() : base() {}

        public NavigatorConfigurationModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // NavigatorConfigurationModel.cs
}
