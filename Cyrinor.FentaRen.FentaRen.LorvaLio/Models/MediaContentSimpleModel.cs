// WARNING: This code is not overwritten by the generator



using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;

using UnityEngine;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Concrete slim media-content model with only Id, Path and type. Its constructors forward to
	/// MediaContentSimpleModelGenerated, and FromJsonArray builds instances of this class.
	/// </summary>
	public class MediaContentSimpleModel : MediaContentSimpleModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public MediaContentSimpleModel() : base() {}

        public MediaContentSimpleModel(JSONObject json) : base(json) {} 
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // MediaContentSimpleModel.cs
}
