/*
 * Concrete model over ExperienceGroupSetModelGenerated that adds nothing; both constructors
 * forward to the base, the JSON one parsing through FromJson.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class ExperienceGroupSetModel : ExperienceGroupSetModelGenerated
	{
		public ExperienceGroupSetModel() : base(){}
		public ExperienceGroupSetModel(JSONObject json) : base(json){}
	}
}
