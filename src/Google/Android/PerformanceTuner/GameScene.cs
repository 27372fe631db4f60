/*
 * Gives each game scene a fixed integer, with Invalid at zero so an unset value is never taken for
 * a real scene.
 */
namespace Google.Android.PerformanceTuner
{
	public enum GameScene
	{
		Invalid = 0,
		/// <summary>
		/// Values run from 1 to 24 with no gaps, so a new scene can take 25 without renumbering the
		/// others.
		/// </summary>
		Lv00Start = 1,
		Lv01Main = 2,
		Lv02Game = 3,
		La01Garagemenu01 = 4,
		La02Scenecity = 5,
		La02Persistent = 6,
		La02Sceneairport = 7,
		La02Sceneoffroad = 8,
		Lv000Prestart = 9,
		La03Garagepaint = 10,
		La05ChallengeTrial01 = 11,
		La05ChallengeTrial02 = 12,
		La05ChallengeTrial03 = 13,
		La05ChallengeTrial04 = 14,
		La05ChallengeCrashable01 = 15,
		La05ChallengeCrashable02 = 16,
		La05ChallengeCrashable03 = 17,
		La05ChallengeCrashable04 = 18,
		La05ChallengeRadar01 = 19,
		La05ChallengeRadar02 = 20,
		La05ChallengeRadar03 = 21,
		La05ChallengeRadar04 = 22,
		LvLoading = 23,
		Testads = 24
	}
}
