// WARNING: This code is not overwritten by the generator


using Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers;

using UnityEngine;



namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
    /// <summary>
    /// Hand-written subclass of GroupSimpleModelGenerated; members added or overridden here survive
    /// regeneration of the generated base.
    /// </summary>
    public class GroupSimpleModel : GroupSimpleModelGenerated {
	
		#region Constructors ---------------------------------------------------
		public GroupSimpleModel() : base() {}

		public GroupSimpleModel(JSONObject json) : base(json) {}
		#endregion	
		//---------------------------------------------------Constructors  \\
	} // GroupSimpleModel.cs
}
