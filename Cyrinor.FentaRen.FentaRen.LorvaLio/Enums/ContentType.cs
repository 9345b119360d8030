/*
 * Serializable values with explicit, non-contiguous numbers: 8 and 12 through 15 are skipped, so
 * casting those integers yields unnamed values; 1 to 7 and 10 to 11 carry the same names as in
 * MediaContentType.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum ContentType 
    {
        Image = 1,
		Video = 2,
		Streaming = 3,
		Document = 4,
		Url = 5,
		WebLocal = 6,
		Youtube = 7,
		FentaRenExperience = 9,
		Bundle = 10,
		CydaVel = 11,
		FentaRenExperienceGroup = 16,
		Beacon = 17,
		BeaconGroup = 18,
		Poi = 19,
		PoiGroup = 20,
		VideoFullScreen = 21,
    }
};
