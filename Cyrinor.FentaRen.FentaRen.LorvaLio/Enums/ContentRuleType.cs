/*
 * Five serializable values numbered 1 to 5, Schedule through Orientation; an uninitialized value
 * of 0 names none.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum ContentRuleType 
    {
        Schedule = 1,
		User = 2,
		Geo = 3,
		Platform = 4,
		Orientation = 5
    }
};
