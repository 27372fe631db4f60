/*
 * Names the stages a progression can report (start, complete or fail), plus an unset value.
 */
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		/// <summary>
		/// Undefined is zero, so default(GAProgressionStatus) or an unassigned field is never read
		/// as Start.
		/// </summary>
		Undefined = 0,
		Start = 1,
		Complete = 2,
		Fail = 3
	}
}
