/*
 * Two serializable values starting at 1, so the zero default of the type matches neither
 * HideOnLost nor JumpToFrontOnLost.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum ActivationModeType 
    {
        HideOnLost = 1,
		JumpToFrontOnLost = 2
    }
};
