/*
 * Sort order codes, ASC 1 and DESC 2, so the default 0 matches neither.
 */
using System;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Enums
{
    [Serializable]
	public enum SortDirection
	{
	ASC = 1,
	DESC = 2
	}
}
