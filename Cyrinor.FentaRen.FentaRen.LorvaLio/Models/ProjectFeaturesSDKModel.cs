// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Concrete project features model. Its constructors forward to
	/// ProjectFeaturesSDKModelGenerated, so the JSON constructor sets Logo, and FromJsonArray
	/// creates instances of this class.
	/// </summary>
	public class ProjectFeaturesSDKModel : ProjectFeaturesSDKModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public ProjectFeaturesSDKModel() : base() {}

        public ProjectFeaturesSDKModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // ProjectFeaturesSDKModel.cs
}
