/*
 * Three serializable values numbered 1 to 3, named and numbered like BundleAnimationTransitionType
 * but without AutoStart = 0.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum BundleTimelineItemTransitionType 
    {
        OnClick = 1,
		WithPrevious = 2,
		AfterPrevious = 3
    }
};
