/*
 * Four serializable values numbered 1 to 4: Geo, Img, UserDefined and AutoStart; the zero default
 * names none.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum ExperienceActivationType 
    {
        Geo = 1,
		Img = 2,
		UserDefined = 3,
		AutoStart = 4
    }
};
