/*
 * Three serializable values from 0 to 2; OnDetection = 0, so a default-initialized field reads as
 * OnDetection.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum RunModeType 
    {
        OnDetection = 0,
		OnStart = 1,
		OnError = 2
    }
};
