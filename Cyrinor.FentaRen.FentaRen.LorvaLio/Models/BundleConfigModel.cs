/*
 * Concrete bundle configuration model adding nothing; both constructors forward to the generated
 * base class.
 */
using UnityEngine;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class BundleConfigModel : BundleConfigModelGenerated
	{
		#region Constructors
		public BundleConfigModel() { }

		public BundleConfigModel(JSONObject json)
			: base(json)
		{
		}
		#endregion
	}
}
