/*
 * Concrete navigator model with no extra members; the JSON constructor parses through the
 * generated base.
 */
using UnityEngine;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class BundleNavigatorModel : BundleNavigatorModelGenerated
	{
		#region Constructors
		public BundleNavigatorModel() { }

		public BundleNavigatorModel(JSONObject json)
			: base(json)
		{
		}
		#endregion
	}
}
