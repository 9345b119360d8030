/*
 * Concrete model over ExperienceSimpleSelectModelGenerated; it declares no members and passes both
 * constructors, including JSON parsing, to the base.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class ExperienceSimpleSelectModel : ExperienceSimpleSelectModelGenerated
	{
		public ExperienceSimpleSelectModel() : base(){}
		public ExperienceSimpleSelectModel(JSONObject json) : base(json){}
	}
}
