/// <summary>
/// The loading half of the main logic: the steps run once the managers have loaded.
/// </summary>
public partial class UIMainLogic {
	/// <summary>
	/// The player record, read by the start-up notices.
	/// </summary>
	private PlayerInfo_DAO playerData;

	/// <summary>
	/// The player record is loaded: read from the saved game if the managers have not read it yet.
	/// </summary>
	private void LoadPlayerData() {
		if (!ManagerDAO.Instance.initialized) {
			ManagerDAO.Instance.Initialize();
		}
		this.playerData = ManagerDAO.Instance.PlayerInfo;
	}

	/// <summary>
	/// The tables are read: the daily reward calendar works out each day's status from them.
	/// </summary>
	private void LoadAllCsvDone() {
		ManagerRewards.Instance.CheckDailyRewards();
	}

	/// <summary>
	/// Undoes what Awake wired, so a menu that has gone answers no load or purchase.
	/// </summary>
	private void OnDestroy() {
		Managers.OnLoadComplete -= LoadPlayerData;
		Managers.OnLoadComplete -= LoadAllCsvDone;
		InAppsManager.PurchaseFailed -= OnShowPopupFailedPurchase;
		InAppsManager.PurchaseDone -= OnShowPopupSuccessfull;
	}
}
