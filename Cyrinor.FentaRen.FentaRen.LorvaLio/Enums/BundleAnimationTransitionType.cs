/*
 * Four serializable values from 0 to 3; AutoStart = 0 is the default, and 1 to 3 match
 * BundleTimelineItemTransitionType's names and numbers.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum BundleAnimationTransitionType 
    {
        AutoStart = 0,
		OnClick = 1,
		WithPrevious = 2,
		AfterPrevious = 3
    }
};
