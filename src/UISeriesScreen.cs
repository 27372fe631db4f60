using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A navigation screen, so it also sets up the top bars and runs a pre-show step with a callback.
/// </summary>
public class UISeriesScreen : NavScreen
{
	public GameObject rewardBody;

	public GameObject allCompleted;

	public TextMeshProUGUI lbNextRewardStars;

	public TextMeshProUGUI lbTotalStars;

	public GameObject currencyReward;

	public TextMeshProUGUI lbNextRewardInfo;

	public GameObject carReward;

	public Image spCar;

	public GameObject freeModeReward;

	public GameObject claimAvailable;

	public GameObject claimNot;

	public GameObject fadeClaim;

	public GameObject firstFade;

	public GameObject fstLevel;

	/// <summary>
	/// The next star reward, tracked so the claim button and the reward preview show the same
	/// reward.
	/// </summary>
	private ManagerSeries.SerieStarReward nextSerieReward;

	private CarInfo thisCarInfo;

	public override void ConfigureTopBars()
	{

	}

	/// <summary>
	/// The callback receives the screen once it is ready to show.
	/// </summary>
	public override void ConfigurePreShow(Action<NavScreen> callback)
	{

	}

	public void SetupRewardButton()
	{

	}

	public void ClaimReward()
	{

	}
}
