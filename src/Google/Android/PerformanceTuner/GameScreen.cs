/*
 * Gives each game screen a fixed integer from 1 to 20, with Invalid at zero for an unset value.
 */
namespace Google.Android.PerformanceTuner
{
	public enum GameScreen
	{
		Invalid = 0,
		Cinematiccanvas = 1,
		Uicheats = 2,
		Uifreecammode = 3,
		Uigamemode = 4,
		Uigarage = 5,
		Uimainmenu = 6,
		Uisettings = 7,
		Uipause = 8,
		Uipausechallenge = 9,
		Uiphotomode = 10,
		Uiphotopreview = 11,
		Uihud = 12,
		Uigamemodesscreen = 13,
		Uigaragescreen = 14,
		Uistorescreen = 15,
		Uiblankscreen = 16,
		Uiworkshopnew = 17,
		Uistore = 18,
		Uicameracarpurchase = 19,
		Examplescreen = 20
	}
}
