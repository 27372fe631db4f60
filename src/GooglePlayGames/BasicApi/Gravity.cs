/*
 * Names placement directions with fixed, non-sequential integers; no member is zero, so
 * default(Gravity) matches no named value.
 */
namespace GooglePlayGames.BasicApi
{
	public enum Gravity
	{
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}
}
