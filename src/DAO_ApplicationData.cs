using System;

/// <summary>
/// The application's own record: the game clock (TimeManagerImpl) and the starter-pack offer
/// (TimeDataInfo).
/// </summary>
[Serializable]
public class DAO_ApplicationData : DAO
{
	public DateTime currentDateTime;

	public bool isStarterPackActive;

	/// <summary>
	/// When the starter-pack offer began, by the game clock; unset until the clock first runs.
	/// </summary>
	public DateTime starterPackStartTime;

	public bool isSetDirty;
}
