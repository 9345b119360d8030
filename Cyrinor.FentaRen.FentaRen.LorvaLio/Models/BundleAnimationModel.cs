/*
 * Concrete named animation model with no extra members; the JSON constructor parses through the
 * generated base.
 */
using UnityEngine;
using ApiBase.Base;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class BundleAnimationModel : BundleAnimationModelGenerated
	{
		#region Constructors
		public BundleAnimationModel() { }

		public BundleAnimationModel(JSONObject json)
			: base(json)
		{
		}
		#endregion
	}
}
