/*
 * Concrete setup model that adds only constructors over SetupModelGenerated, whose JSON
 * constructor fills the object through FromJson.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	/// <summary>
	/// Class SetupModel.
	/// </summary>
	public class SetupModel : SetupModelGenerated
	{
		//----------------------------------------
		#region Constructors
		//----------------------------------------

		public SetupModel()
		{
		}

		public SetupModel(JSONObject json) : base(json)
		{
		}

		#endregion
	}
}
