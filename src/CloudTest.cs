/*
 * Provides UI button handlers for exercising cloud saves; the save handler asks the shared cloud
 * manager singleton to start saving.
 */
using UnityEngine;
using MelraVia;
using MelraVia.Cloud;
using SA.iOS.GameKit;
using UnityEngine.UI;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class CloudTest : MonoBehaviour
{
	public void SaveButton ()
	{
		CloudManager.Instance.StartSaveGame();
	}

	public void LoadButton ()
	{
	}

	public void ResolveConflictWithCloudButton ()
	{
	}

	public void DeleteCloud ()
	{
	}
}
