/*
 * Eleven serializable values numbered 1 to 11 without gaps, including Obj3D = 8, which ContentType
 * has no member for; the zero default names none.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum MediaContentType 
    {
        Image = 1,
		Video = 2,
		Streaming = 3,
		Document = 4,
		Url = 5,
		WebLocal = 6,
		Youtube = 7,
		Obj3D = 8,
		FentaRen = 9,
		Bundle = 10,
		CydaVel = 11
    }
};
