/*
 * Concrete skin model that adds only constructors; the JSON constructor passes the object to
 * SkinSDKModelGenerated, which fills it from the given JSON.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Class SkinSDKModel.
	/// </summary>
	public class SkinSDKModel : SkinSDKModelGenerated
	{
		//----------------------------------------
		#region Constructors
		//----------------------------------------

		public SkinSDKModel()
		{
		}

		public SkinSDKModel(JSONObject json) : base(json)
		{
		}

		#endregion
	}
}
