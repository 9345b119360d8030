using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class SupportedFeaturesHelper : MonoBehaviour
{
	/// <summary>
	/// Stays the default (0, no LogoType member) until SetSupportedFeatures is called.
	/// </summary>
	private static LogoType logoType = default;

	public SupportedFeaturesHelper ()
	{
	}

	/// <summary>
	/// Stores the logo type and then raises ShowLogos with it, so listeners can read either the
	/// event argument or GetLogoType.
	/// </summary>
	public static void SetSupportedFeatures(ProjectFeaturesSDKModel features){
		logoType = features.Logo;
		NREventBus.Instance.RaiseShowLogos(logoType);
	}

	public static LogoType GetLogoType(){
		return logoType;
	}
}
