/*
 * Six serializable values numbered 1 to 6, beginning with None = 1, so the zero default of the
 * type is not None but an unnamed value.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum FinishEventType 
    {
        None = 1,
		OnTimeToLiveExpired = 2,
		OnObjectClick = 3,
		OnMarkerLost = 4,
		OnMenuNextAction = 5,
		OnContentFinished = 6
    }
};
