// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Concrete media-content model. Both constructors forward to MediaContentSDKModelGenerated,
	/// whose JSON constructor fills the fields via FromJson, and FromJsonArray creates instances of
	/// this type.
	/// </summary>
	public class MediaContentSDKModel : MediaContentSDKModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public MediaContentSDKModel() : base() {}

        public MediaContentSDKModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // MediaContentSDKModel.cs
}
