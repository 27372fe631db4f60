/*
 * Marks whether loading is under way; Invalid at zero keeps an unset value apart from NotLoading.
 */
namespace Google.Android.PerformanceTuner
{
	public enum LoadingState
	{
		Invalid = 0,
		NotLoading = 1,
		Loading = 2
	}
}
