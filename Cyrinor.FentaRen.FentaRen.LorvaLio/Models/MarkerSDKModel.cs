// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Hand-written marker model; the JSON constructor passes straight to the generated base, which
	/// fills every field.
	/// </summary>
	public class MarkerSDKModel : MarkerSDKModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public MarkerSDKModel() : base() {}

        public MarkerSDKModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // MarkerSDKModel.cs
}
