/*
 * Concrete model over GalleryConfigurationModelGenerated with no added members; both constructors
 * defer to the base, which parses JSON through FromJson.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class GalleryConfigurationModel : GalleryConfigurationModelGenerated
	{
		public GalleryConfigurationModel() : base(){}
		public GalleryConfigurationModel(JSONObject json) : base(json){}
	}
}
