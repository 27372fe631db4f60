/*
 * Holds the plugin version three ways: as an int, as a dotted string and as a compact key.
 */
namespace GooglePlayGames
{
	public class PluginVersion
	{
		/// <summary>
		/// 4114 is hexadecimal 0x1012, the digits of VersionKey, and VersionKey joins the
		/// VersionString parts 0, 10 and 12, so changing the version means updating all three
		/// together.
		/// </summary>
		public const int VersionInt = 4114;
		public const string VersionString = "0.10.12";
		public const string VersionKey = "01012";
	}
}
