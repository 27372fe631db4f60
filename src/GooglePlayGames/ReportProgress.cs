/*
 * Declares the shape of a call that reports progress for an id.
 */
namespace GooglePlayGames
{
	/// <summary>
	/// The delegate returns void, so the bool outcome reaches the caller only through callback.
	/// </summary>
	internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
