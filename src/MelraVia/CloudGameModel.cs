using System;

namespace MelraVia
{
	/// <summary>
	/// A saved game as the cloud holds it: when it was saved, the play time spent on it (the longer
	/// one wins a conflict) and the player record.
	/// </summary>
	[Serializable]
	public class CloudGameModel
	{
		public string SaveTime;
		public float totalSpend;
		public PlayerInfo_DAO playerInfo;
	}
}

namespace MelraVia.Cloud
{
	/// <summary>
	/// The local game's side of the same comparison.
	/// </summary>
	public class CloudDataSection
	{
		public string SaveTime;
		public float totalSpend;
	}
}
