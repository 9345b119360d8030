/*
 * Concrete model over GroupChannelInfoSDKModelGenerated with no members of its own; its
 * constructors forward to the base, including JSON parsing.
 */
using ApiBase.Base;
using ApiBase.Helpers;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Services;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
{
	public class GroupChannelInfoSDKModel : GroupChannelInfoSDKModelGenerated
	{
		public GroupChannelInfoSDKModel() : base(){}
		public GroupChannelInfoSDKModel(JSONObject json) : base(json){}
	}
}
