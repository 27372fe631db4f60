/*
 * Keeps game progress in Game Center saved games for an authenticated local player. SaveGame
 * stores the bytes, then writes them under the shared saved file name. ReadData fetches every
 * saved game, picks the one whose name matches, loads its bytes and passes a parsed model to
 * UpdateGameData. The inherited isSaveData and isReadData flags drop to false while a request runs
 * and are set true when it is skipped or fails.
 */
using System;
using MelraVia;
using SA.iOS.GameKit;
using UnityEngine;

public class GCCloudController : AbstractCloudController
{
	ISN_GKSavedGame savedGame;
	byte[] dataToSave;
	TimeSpan playedTime;

	public override void SaveGame (byte[] strCloudData, TimeSpan playedTime)
	{
		dataToSave = strCloudData;
		this.playedTime = playedTime;
		_SaveGame ();
	}

	void _SaveGame ()
	{
		if (ISN_GKLocalPlayer.LocalPlayer != null)
		{
			if (ISN_GKLocalPlayer.LocalPlayer.Authenticated) {
				isSaveData = false;
				ISN_GKLocalPlayer.SavedGame (savedFileName, dataToSave, result => {
					// Set whatever the result, so a failed write still counts as finished.
					isSaveData = true;
				});
			}
		}
	}

	public override string GetUserID ()
	{
		return ISN_GKLocalPlayer.LocalPlayer.PlayerID;
	}

	public override void ReadData ()
	{
		if (ISN_GKLocalPlayer.LocalPlayer != null)
		{
			if (ISN_GKLocalPlayer.LocalPlayer.Authenticated) {
				isReadData = false;
				LoadSavedGame ();
				return;
			}
		}
		// With no authenticated player, the read is marked finished at once.
		isReadData = true;
	}

	#region Save/Load Routines
	void LoadSavedGame ()
	{
		ISN_GKLocalPlayer.FetchSavedGames (result => {
			savedGame = null;
			if (result.IsSucceeded) {
				foreach (ISN_GKSavedGame game in result.SavedGames) {
					if (game.Name == savedFileName) {
						savedGame = game;
						break;
					}
				}
			}

			// No saved game with a matching name also ends the read without data.
			if (savedGame == null) {
				isReadData = true;
				return;
			}

			savedGame.Load (loadResult => {
				if (loadResult.IsSucceeded) {
					CloudGameModel model = ParseAsModel (loadResult.BytesArrayData);
					if (model != null) {
						UpdateGameData (model);
						return;
					}
				}
				isReadData = true;
			});
		});
	}

	public void DeleteSavedGame (ISN_GKSavedGame game)
	{
		ISN_GKLocalPlayer.DeleteSavedGame (game, result => {
			Debug.Log ("Game deleted");
		});
	}
	#endregion
}
