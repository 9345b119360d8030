/*
 * Concrete model over ExperienceSetModelGenerated that only forwards its default and JSON
 * constructors to the base class.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class ExperienceSetModel : ExperienceSetModelGenerated
	{
		public ExperienceSetModel() : base(){}
		public ExperienceSetModel(JSONObject json) : base(json){}
	}
}
