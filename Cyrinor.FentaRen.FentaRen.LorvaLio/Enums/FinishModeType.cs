/*
 * Three serializable values numbered 1 to 3: Continue, FinishExperience and FinishFentaRen; the
 * zero default names none.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum FinishModeType 
    {
        Continue = 1,
		FinishExperience = 2,
		FinishFentaRen = 3
    }
};
