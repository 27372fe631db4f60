/*
 * Gives each scene a fixed integer, 1 through 32 with no gaps, and Invalid at zero for an unset
 * value. Scene and GameScene are separate enums whose numbers do not line up for similar names, so
 * converting one into the other through an int gives the wrong member.
 */
namespace Google.Android.PerformanceTuner
{
	public enum Scene
	{
		Invalid = 0,
		Assetssceneslv00Start = 1,
		Assetssceneslv01Main = 2,
		Assetssceneslv02Game = 3,
		Assetsscenesreloadscene = 4,
		AssetssceneslvLoading = 5,
		Assetsscenesgaragemenula01Garagemenu01 = 6,
		Assetsscenesscenemountainla02Scenemountain = 7,
		Assetsscenesscenedesertla02Scenedesert = 8,
		Assetsscenessceneforestla02Sceneforest = 9,
		/// <summary>
		/// This member is 10 here, but La05ChallengeTrial01 is 11 in GameScene, so (GameScene)(int)
		/// of this value yields La03Garagepaint.
		/// </summary>
		Assetssceneschallengetrialla05ChallengeTrial01 = 10,
		Assetssceneschallengetrialla05ChallengeTrial02 = 11,
		Assetssceneschallengetrialla05ChallengeTrial03 = 12,
		Assetssceneschallengetrialla05ChallengeTrial04 = 13,
		Assetssceneslv03Series = 14,
		Assetsscenesseriesforestla02Sceneserieforest = 15,
		Assetsscenesseriesforestla02Sceneseriemountain = 16,
		Assetsscenesseriesforestla02Sceneseriedesert = 17,
		AssetsscenesseriesforestlaForSerie1 = 18,
		AssetsscenesseriesforestlaForSerie2 = 19,
		AssetsscenesseriesforestlaForSerie3 = 20,
		AssetsscenesseriesforestlaForSerie4 = 21,
		AssetsscenesseriesforestlaForSerie5 = 22,
		AssetsscenesseriesforestlaMonSerie6 = 23,
		AssetsscenesseriesforestlaMonSerie7 = 24,
		AssetsscenesseriesforestlaMonSerie8 = 25,
		AssetsscenesseriesforestlaMonSerie9 = 26,
		AssetsscenesseriesforestlaMonSerie10 = 27,
		AssetsscenesseriesforestlaDesSerie11 = 28,
		AssetsscenesseriesforestlaDesSerie12 = 29,
		AssetsscenesseriesforestlaDesSerie13 = 30,
		AssetsscenesseriesforestlaDesSerie14 = 31,
		AssetsscenesseriesforestlaDesSerie15 = 32
	}
}
