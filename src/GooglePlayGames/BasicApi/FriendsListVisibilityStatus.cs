/*
 * Reports whether a friends list can be seen; the two error states carry negative values.
 */
namespace GooglePlayGames.BasicApi
{
	public enum FriendsListVisibilityStatus
	{
		Unknown = 0,
		Visible = 1,
		ResolutionRequired = 2,
		Unavailable = 3,
		/// <summary>
		/// Because these two are negative, a check such as status &gt; Unknown leaves them out but
		/// keeps Visible, ResolutionRequired and Unavailable.
		/// </summary>
		NetworkError = -4,
		NotAuthorized = -5
	}
}
