/*
 * Concrete model over GeoMarkerSDKModelGenerated that only forwards its default and JSON
 * constructors to the base.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class GeoMarkerSDKModel : GeoMarkerSDKModelGenerated
	{
		public GeoMarkerSDKModel() : base(){}
		public GeoMarkerSDKModel(JSONObject json) : base(json){}
	}
}
