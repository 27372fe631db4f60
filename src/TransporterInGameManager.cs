/// <summary>
/// A transporter challenge: the truck takes the start, the delivery is loaded and waits for gas, and
/// the run ends with the cargo delivered (won) or lost.
/// </summary>
public class TransporterInGameManager : ChallengeInGameManager
{
	protected override void InstantiateCar()
	{
		TransporterManager.Instance.SetTransporterCar(TransporterManager.SpawnCarType.startPoint);
		base.InstantiateCar();
	}

	protected override void PreStartChallenge()
	{
		TransporterManager transporter = TransporterManager.Instance;
		BigHead.Instance.playMode = PlayModes.TransporterChallenge;
		transporter.Init();
		transporter.LoadThings();
		transporter.StartCoroutine(transporter.WaitForGas());
	}

	/// <summary>
	/// The truck shows its cargo once it drives off.
	/// </summary>
	protected override void StartChallenge()
	{
		ActionPhaseLogic.activeInstance.PlayerCar.GetComponent<TransporterCar>().SetPack(TransporterManager.Instance.selectedType);
	}

	protected override void FinishChallenge(out bool success, out bool _rewardWithCurrency)
	{
		success = ActionPhaseLogic.activeInstance.transporterInfo.IsWin;
		_rewardWithCurrency = true;
	}
}
