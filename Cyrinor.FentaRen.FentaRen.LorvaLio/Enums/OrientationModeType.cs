/*
 * Three serializable values numbered 1 to 3: Portrait, Landscape and Both; the zero default names
 * none.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum OrientationModeType 
    {
        Portrait = 1,
		Landscape = 2,
		Both = 3
    }
};
