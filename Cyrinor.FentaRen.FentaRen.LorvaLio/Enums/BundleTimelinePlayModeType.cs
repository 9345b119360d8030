/*
 * Two serializable values, Loop = 1 and PlayOnce = 2; a default-initialized value of 0 names
 * neither.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum BundleTimelinePlayModeType 
    {
        Loop = 1,
		PlayOnce = 2
    }
};
