/*
 * Concrete animation item model that adds no members; both constructors defer to the generated
 * base, and the JSON one parses at once.
 */
using UnityEngine;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class BundleAnimationItemModel : BundleAnimationItemModelGenerated
	{
		#region Constructors
		public BundleAnimationItemModel() { }

		public BundleAnimationItemModel(JSONObject json)
			: base(json)
		{
		}
		#endregion
	}
}
