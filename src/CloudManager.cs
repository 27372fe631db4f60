using System;
using System.Text;
using MelraVia;
using MelraVia.Cloud;
using UnityEngine;

/// <summary>
/// Owns the platform's cloud-save controller (Google Play on Android and the Windows editor, Game
/// Center on iOS, none elsewhere): reads the saved game from the cloud, saves the game to it, and
/// puts a more advanced cloud copy in place of the local game.
/// </summary>
public class CloudManager : Singleton<CloudManager>
{
	private const string SAVE_TIME = "CloudSaveTime";

	private AbstractCloudController cloudController;

	public void Init()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
			cloudController = gameObject.AddComponent<GPCloudController>();
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
			cloudController = gameObject.AddComponent<GCCloudController>();
		if (cloudController != null)
			cloudController.Init(this);
		// The cloud is read once the player has signed in.
		ManagerSocial.OnUserAuthenticated += ReadData;
	}

	public void ReadData()
	{
		if (cloudController != null)
			cloudController.ReadData();
	}

	/// <summary>
	/// Saves the game to the cloud; actionAfterSave runs once the save is done or skipped.
	/// </summary>
	public void StartSaveGame(Action actionAfterSave = null)
	{
		if (cloudController == null)
		{
			actionAfterSave.SafeInvoke();
			return;
		}
		PlayerPrefs.SetString(SAVE_TIME, DateTime.UtcNow.ToString("o"));
		CloudGameModel model = new CloudGameModel { SaveTime = PlayerPrefs.GetString(SAVE_TIME), totalSpend = StateAppManager.Instance.GetPlayTime(), playerInfo = ManagerDAO.Instance.PlayerInfo };
		cloudController.SetActionAfterSave(actionAfterSave);
		cloudController.SaveGame(Encoding.UTF8.GetBytes(JsonUtility.ToJson(model)), TimeSpan.FromSeconds(model.totalSpend));
	}

	public CloudDataSection ConvertToCloudSection()
	{
		return new CloudDataSection { SaveTime = PlayerPrefs.GetString(SAVE_TIME, ""), totalSpend = StateAppManager.Instance.GetPlayTime() };
	}

	/// <summary>
	/// The cloud copy becomes the player's record, saved locally, and the player is told.
	/// </summary>
	public void UpdateGameData(CloudGameModel model)
	{
		JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(model.playerInfo), ManagerDAO.Instance.PlayerInfo);
		ManagerDAO.Instance.SavePlayerInfo();
		PlayerPrefs.SetString(SAVE_TIME, model.SaveTime);
		ManagerAnalytics.Instance.FireCloudConflict("advanced_game");
		if (UINavigationManager.Instance != null)
			UINavigationManager.Instance.ShowPopUp<CloudConflictPanel>().Setup(false);
	}
}
