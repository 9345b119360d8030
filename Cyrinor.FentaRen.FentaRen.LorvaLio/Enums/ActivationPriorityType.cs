/*
 * Two serializable values, Old = 1 and New = 2; an uninitialized field holds 0, which names
 * neither.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum ActivationPriorityType 
    {
        Old = 1,
		New = 2
    }
};
