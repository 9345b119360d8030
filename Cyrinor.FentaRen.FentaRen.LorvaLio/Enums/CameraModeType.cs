/*
 * Two serializable values where On = 0, so a default-initialized field reads as On rather than
 * Off.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum CameraModeType 
    {
        On = 0,
		Off = 1
    }
};
