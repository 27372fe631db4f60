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

	public bool isSetDirty;
}
