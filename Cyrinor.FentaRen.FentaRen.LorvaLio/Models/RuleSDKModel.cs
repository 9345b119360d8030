// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Hand-written rule model; the JSON constructor defers to the generated base, which fills all
	/// fields.
	/// </summary>
	public class RuleSDKModel : RuleSDKModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public RuleSDKModel() : base() {}

        public RuleSDKModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // RuleSDKModel.cs
}
