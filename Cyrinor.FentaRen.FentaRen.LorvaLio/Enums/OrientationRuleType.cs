/*
 * Two serializable values, Portrait = 1 and Landscape = 2, numbered like the first two members of
 * OrientationModeType.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum OrientationRuleType 
    {
        Portrait = 1,
		Landscape = 2
    }
};
