/*
 * Four serializable values from 0 to 3; Default = 0, so a default-initialized field reads as
 * Default.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum DownloadModeType 
    {
        Default = 0,
		Local = 1,
		Auto = 2,
		Preload = 3
    }
};
