/// <summary>
/// Shows the pop-up that tells the player a car is now theirs (given by the scene).
/// </summary>
public class PopUpManager : Singleton<PopUpManager>
{
	public NavPopUp carUnlockedPopUp;

	public void CarUnlocked(CarStatus car)
	{
		UINavigationManager.Instance.ShowPopUp(carUnlockedPopUp);
	}
}
