/*
 * Concrete timeline item model adding no members; the JSON constructor hands parsing to the
 * generated base class.
 */
using UnityEngine;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class BundleTimelineItemModel : BundleTimelineItemModelGenerated
	{
		#region Constructors
		public BundleTimelineItemModel() { }

		public BundleTimelineItemModel(JSONObject json)
			: base(json)
		{
		}
		#endregion
	}
}
