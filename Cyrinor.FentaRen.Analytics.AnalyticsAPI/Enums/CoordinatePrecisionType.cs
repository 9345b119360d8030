/*
 * Coordinate source codes starting at 1, so the default 0 matches neither member.
 */
using System;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Enums
{
    [Serializable]
	public enum CoordinatePrecisionType
	{
	LatLong = 1,
	InferredFromIP = 2
	}
}
