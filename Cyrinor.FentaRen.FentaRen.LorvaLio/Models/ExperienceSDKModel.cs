/*
 * Concrete model over ExperienceSDKModelGenerated with no members of its own; both constructors
 * forward to the base, JSON parsing included.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class ExperienceSDKModel : ExperienceSDKModelGenerated
	{
		public ExperienceSDKModel() : base(){}
		public ExperienceSDKModel(JSONObject json) : base(json){}
	}
}
