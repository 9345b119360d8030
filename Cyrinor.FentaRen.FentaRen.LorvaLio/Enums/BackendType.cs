/*
 * Two serializable values with BO = 0, so a default-initialized field reads as BO.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum BackendType 
    {
        BO = 0,
		Lansato = 1
    }
};
