using System;
using System.Collections.Generic;
using UnityEngine;

namespace WELDALOR
{
	/// <summary>
	/// The game state that ManagerPopups reads: tutorial, session progress, whether a pop-up may open
	/// now, the lose event and the pop-up table (Resources/PopupsQuery.json).
	/// </summary>
	public class GameManager : Singleton<GameManager>
	{
		public bool runInTutorialMode;
		public bool ReadyToPopup = true;
		public bool BottomBarIsLocked;
		public Action OnGameLose;
		public GameProgress Progress = new GameProgress();
		public GameTutorial Tutorial = new GameTutorial();
		public PopupsQuery Popups;
		/// <summary>
		/// The test-drive demo's canvas (scene value), hidden while a demo plays.
		/// </summary>
		public GameObject DemoCanvas;
		/// <summary>
		/// The player's car in the play scene, for the test-drive tool.
		/// </summary>
		public EVP.AIM_VehicleControllerCustom vehicleController => ActionPhaseLogic.Instance != null && ActionPhaseLogic.Instance.PlayerCar != null ? ActionPhaseLogic.Instance.PlayerCar.GetComponent<EVP.AIM_VehicleControllerCustom>() : null;

		public override void Awake()
		{
			base.Awake();
			TextAsset query = Resources.Load<TextAsset>(nameof(PopupsQuery));
			Popups = query != null ? JsonUtility.FromJson<PopupsQuery>(query.text) : new PopupsQuery { places = new List<PopupsQuery.Places>() };
		}
	}

	[Serializable]
	public class GameProgress
	{
		public float SesionPercent;
		public bool PlayingNowPowerUp;

		/// <summary>
		/// Driving in the action phase, not paused.
		/// </summary>
		public bool PlayingNow => ActionPhaseLogic.Instance != null && ActionPhaseLogic.Instance.gameState != ActionPhaseLogic.GameState.Paused;
	}

	[Serializable]
	public class GameTutorial
	{
		public bool IsPlayingTutorialMode;
	}
}
