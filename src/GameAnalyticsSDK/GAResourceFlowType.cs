/*
 * Separates the two resource flow directions, Source and Sink, with Undefined as the zero default.
 */
namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
	{
		Undefined = 0,
		Source = 1,
		Sink = 2
	}
}
