/*
 * Two serializable values, NoGallery = 1 and Gallery = 2; the zero default names neither.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum GalleryModeType 
    {
        NoGallery = 1,
		Gallery = 2
    }
};
