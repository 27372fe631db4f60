using System;
using System.Collections.Generic;

namespace WELDALOR
{
	/// <summary>
	/// The game's customizations; with no theme the pop-ups keep their own timing and types.
	/// </summary>
	public class ReferencesManager : Singleton<ReferencesManager>
	{
		public Forever2DCustomizations forever2Dcustomizations = new Forever2DCustomizations();
	}

	[Serializable]
	public class Forever2DCustomizations
	{
		public ThemeManager theme;
	}

	/// <summary>
	/// A theme: its pop-up interval, whether it may offer a rewarded pop-up, and its modal pop-ups.
	/// </summary>
	[Serializable]
	public class ThemeManager
	{
		public enum PopUpsType { Regular, Rewarded }

		[Serializable]
		public class PopUp
		{
			public PopUpsType PopUpType;
		}

		[Serializable]
		public class ModalConfigurations
		{
			public ThemeManager theme;
		}

		public bool overwritePopUpTime;
		public float popUpTime;
		public bool shouldBeAbleToShowRewardedPopUp;
		public int popUpToShow;
		public ModalConfigurations modalConfigurations;
		public List<PopUp> popUps;

		public PopUp GetPopUp(int index)
		{
			return popUps[index];
		}
	}
}
