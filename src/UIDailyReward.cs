using System;
using Cinemachine;
using Google.Protobuf.Collections;
using TMPro;
using UnityEngine;

// Token: 0x0200027C RID: 636
public class UIDailyReward : NavPopUp
{
    // Token: 0x060013AF RID: 5039
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {
        // Hide the close button until the show transition finishes, so the popup cannot be
        // dismissed mid-animation.
        base.ConfigurePreShow(callback);
        this.closeButton.SetActive(false);
        // Setup runs before the popup is visible so the claim buttons are already right on the
        // first frame.
        this.Setup();
    }

    // Token: 0x060013B0 RID: 5040
    public override void ConfigurePostShow(Action<NavPopUp> callback)
    {
        base.ConfigurePostShow(callback);
        this.closeButton.SetActive(true);
    }

    // Token: 0x060013B1 RID: 5041
    public override void ConfigurePostHide(Action<NavPopUp> callback)
    {
        base.ConfigurePostHide(callback);
        // isHiding is cleared both here and in OnDisable, so it cannot stay true if the object is
        // disabled before the hide completes.
        this.isHiding = false;
    }

    // Token: 0x060013B2 RID: 5042
    private void OnDisable()
    {
        this.isHiding = false;
    }

    // Token: 0x060013B3 RID: 5043
    public override void ConfigurePreHide(Action<NavPopUp> callback)
    {
        this.closeButton.SetActive(false);
        this.isHiding = true;
        // Re-initializing while hiding refreshes each element's state after a claim; elements with
        // isInited still set only report their stored status.
        this.InitializeDailyRewardItems();
    }

    // Token: 0x060013B4 RID: 5044
    public void Setup()
    {
        DailyRewardsBackend dailyRewardsBackend = new DailyRewardsBackend();
        dailyRewardsBackend.Init();
        // When every reward is claimed the elements are not initialized here, so
        // currentDailyReward stays unset.
        if (!dailyRewardsBackend.AreEverythingClaimed())
            this.InitializeDailyRewardItems();
    }

    // Token: 0x060013B5 RID: 5045
    private void InitializeDailyRewardItems()
    {
        for (int i = 0; i < this.dailyRewardItems.Length; i++)
        {
            // An element counts as current only if both the init result and its stored state are
            // READY_TO_GET_REWARD; if several match, the last one wins.
            bool flag = this.dailyRewardItems[i].InitializeDailyRewardItem(new DailyRewardInfo(i)) == DailyRewardStatus.READY_TO_GET_REWARD;
            DailyRewardStatus currentRewardState = this.dailyRewardItems[i].GetCurrentRewardState();
            if (flag && currentRewardState == DailyRewardStatus.READY_TO_GET_REWARD)
            {
                // Assigning through the property also refreshes the claim buttons.
                this.currentDailyReward = this.dailyRewardItems[i];
                ScreenMain component = NavManager.Instance.GetScreen(ScreenID.SCREEN_MAIN).GetComponent<ScreenMain>();
                component.ManageGoToGarageArrow();
                // The garage arrow is refreshed only for car rewards that have a resolved Car
                // object.
                if (this.currentDailyReward.dailyRewardInfo.rewardInfo.IsCar && this.currentDailyReward.dailyRewardInfo.rewardInfo.Car != null)
                    component.RefreshGoToGarageArrow(this.currentDailyReward.dailyRewardInfo.rewardInfo.Car, null);
            }
        }
        // Called even when no element matched, so a stale set of buttons is hidden.
        this.UpdateClaimButtons();
    }

    // Token: 0x060013B6 RID: 5046
    public void ClaimReward(bool doubleReward)
    {
        // Unity's overloaded bool check also treats a destroyed element as absent.
        if (!this.currentDailyReward)
            return;
        this.currentDailyReward.ClaimThisReward(doubleReward);
        // All three buttons are hidden right after claiming, so a second tap cannot claim again.
        this.claimButton.gameObject.SetActive(false);
        this.claimButtonX2.gameObject.SetActive(false);
        this.claimCarButton.gameObject.SetActive(false);
        UIInventoryPopUp.DailyRewardsFX(new Action(this.OnBonificationPopUpClosed));
        // daysRemaining of zero marks the final reward, which is when the completion analytics
        // event may fire.
        if (this.currentDailyReward.dailyRewardInfo.daysRemaining == 0)
            this.CheckDailyRewards();
        AudioManager.PlayEvent(9U);
    }

    // Token: 0x060013B7 RID: 5047
    private void OnBonificationPopUpClosed()
    {
        // Relies on the hierarchy: the first child of the claim button's parent is re-enabled when
        // the rewards FX popup closes.
        this.claimButton.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(true);
    }

    // Token: 0x170000DB RID: 219
    private UIDailyRewardElement currentDailyReward
    {
        get
        {
            return this._currentDailyReward;
        }
        set
        {
            this._currentDailyReward = value;
            this.UpdateClaimButtons();
        }
    }

    // Token: 0x060013BA RID: 5050
    private void CheckDailyRewards()
    {
        DailyRewardsBackend dailyRewardsBackend = new DailyRewardsBackend();
        dailyRewardsBackend.Init();
        if (dailyRewardsBackend.AreEverythingClaimed())
            AnalyticsManager.LogDailyReward("NewcomerRewardComplete", false);
    }

    // Token: 0x060013BB RID: 5051
    private void UpdateClaimButtons()
    {
        // No current reward means nothing can be claimed, so every claim button is hidden.
        if (this.currentDailyReward == null)
        {
            this.claimButton.gameObject.SetActive(false);
            this.claimButtonX2.gameObject.SetActive(false);
            this.claimCarButton.gameObject.SetActive(false);
            return;
        }
        // Car rewards use only the car button; the x2 button is hidden, so a car reward is never
        // doubled from here.
        if (this.currentDailyReward.dailyRewardInfo.rewardInfo.IsCar)
        {
            this.claimButton.gameObject.SetActive(false);
            this.claimButtonX2.gameObject.SetActive(false);
            this.claimCarButton.gameObject.SetActive(true);
            this.claimCarButton.GetComponentInChildren<CarIllustration>().SetCar(this.currentDailyReward.dailyRewardInfo.rewardInfo.Car, true);
            return;
        }
        this.claimButton.gameObject.SetActive(true);
        this.claimButtonX2.gameObject.SetActive(true);
        this.claimCarButton.gameObject.SetActive(false);
    }

    // Token: 0x0400102C RID: 4140
    [SerializeField]
    [Header("Components to set")]
    private GameObject closeButton;

    // Token: 0x0400102D RID: 4141
    [SerializeField]
    private GameObject claimButton;

    // Token: 0x0400102E RID: 4142
    [SerializeField]
    private GameObject claimButtonX2;

    // Token: 0x0400102F RID: 4143
    [SerializeField]
    private GameObject claimCarButton;

    // Token: 0x04001030 RID: 4144
    private UIDailyRewardElement[] dailyRewardItems;

    // Token: 0x04001031 RID: 4145
    private UIDailyRewardElement _currentDailyReward;
}
