using System;
using UnityEngine;

namespace WELDALOR
{
	/// <summary>
	/// Pop-up settings (Resources/Add2DGame.json): the waits before the next pop-up, and the test mode
	/// that shows the preferred pop-up without its conditions.
	/// </summary>
	public class Add2DGame : Singleton<Add2DGame>
	{
		public Add2DGameSettings settings = new Add2DGameSettings();

		public override void Awake()
		{
			base.Awake();
			TextAsset values = Resources.Load<TextAsset>(nameof(Add2DGame));
			if (values != null)
				JsonUtility.FromJsonOverwrite(values.text, settings);
		}
	}

	[Serializable]
	public class Add2DGameSettings
	{
		public bool testMode;
		public float secondsBeforePopUpAfterDeath;
		public float secondsBeforePopUpAfterSomeCredits;
		public float secondsBeforePopUpAfterNoCredits;
	}
}
