/*
 * Concrete timeline model with no extra members; both constructors forward to the generated base
 * class.
 */
using UnityEngine;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class BundleTimelineModel : BundleTimelineModelGenerated
	{
		#region Constructors
		public BundleTimelineModel() { }

		public BundleTimelineModel(JSONObject json)
			: base(json)
		{
		}
		#endregion
	}
}
