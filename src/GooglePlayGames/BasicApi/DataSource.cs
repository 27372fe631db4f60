/*
 * Chooses where data is read from; ReadCacheOrNetwork is zero and is therefore the default value.
 */
namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1
	}
}
