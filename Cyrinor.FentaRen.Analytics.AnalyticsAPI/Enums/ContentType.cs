/*
 * Serializable content kinds, numbered from 1, so the default value 0 matches no member.
 */
using System;

namespace Cyrinor.FentaRen.Analytics.AnalyticsAPI.Enums
{
    [Serializable]
	public enum ContentType
	{
	Image = 1,
	Video = 2,
	Streaming = 3,
	FentaRen = 4,
	Document = 5
	}
}
