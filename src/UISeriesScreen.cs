/*
 * Fills the series screen's reward panel from ManagerSeries' total stars and next reward.
 * ConfigurePreShow fills it before the screen shows and then hands the screen to the callback, if
 * one is given. ClaimReward refreshes the panel only when ManagerSeries.ClaimReward returns true,
 * so the following reward appears.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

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

	private ManagerSeries.SerieStarReward nextSerieReward;

	private CarInfo thisCarInfo;

	public override void ConfigureTopBars()
	{

	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		this.SetupRewardButton();
		callback?.Invoke(this);
	}

	/// <summary>
	/// Shows the stars earned and the next reward, claimable once its stars are reached.
	/// </summary>
	public void SetupRewardButton()
	{
		int totalStars = ManagerSeries.Instance.GetTotalStars();
		this.lbTotalStars.text = totalStars.ToString();
		this.nextSerieReward = ManagerSeries.Instance.GetNextReward();
		this.rewardBody.SetActive(this.nextSerieReward != null);
		this.allCompleted.SetActive(this.nextSerieReward == null);
		// A null reward means all rewards are done: allCompleted shows and the reward widgets are
		// left as they were.
		if (this.nextSerieReward == null)
		{
			return;
		}
		// For example, 7 stars towards a reward of 10 reads "7/10".
		this.lbNextRewardStars.text = totalStars + "/" + this.nextSerieReward.stars;
		this.currencyReward.SetActive(this.nextSerieReward.currency > 0);
		this.lbNextRewardInfo.text = this.nextSerieReward.currency.ToString();
		this.thisCarInfo = this.nextSerieReward.car != CarID.none ? ManagerCarInfo.Instance.GetCarInfoByCarID(this.nextSerieReward.car) : null;
		this.carReward.SetActive(this.thisCarInfo != null);
		if (this.thisCarInfo != null)
		{
			this.spCar.sprite = this.thisCarInfo.thumbnail;
		}
		// The free mode icon shows only when the reward has neither currency nor a car.
		this.freeModeReward.SetActive(this.nextSerieReward.currency <= 0 && this.thisCarInfo == null);
		// Reaching the count exactly is enough: 10 stars against 10 is claimable.
		bool claimable = totalStars >= this.nextSerieReward.stars;
		this.claimAvailable.SetActive(claimable);
		this.claimNot.SetActive(!claimable);
		this.fadeClaim.SetActive(!claimable);
	}

	public void ClaimReward()
	{
		if (ManagerSeries.Instance.ClaimReward())
		{
			this.SetupRewardButton();
		}
	}
}
