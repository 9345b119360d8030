/*
 * Two serializable values, Disabled = 1 and Enabled = 2, numbered like ShareImageType; the zero
 * default names neither.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum ShareLocationType 
    {
        Disabled = 1,
		Enabled = 2
    }
};
