/*
 * Drives the daily reward pop-up. On show it refreshes the reward backend, pairs each element in
 * dailyRewardItems with the backend entry at the same index, and remembers the element that can be
 * claimed now. Assigning the current element refreshes the claim buttons: the car button for a car
 * day, both currency buttons otherwise, and none when nothing is claimable. A claim goes through
 * the element to the backend, hides the buttons and opens the child completion pop-up. Hiding
 * rebinds the elements, so the next show starts from the updated statuses.
 */
using System;
using Audio.ManagerAudio;
using Cinemachine;
using Google.Protobuf.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200027C RID: 636
public class UIDailyReward : NavPopUp
{
    // Token: 0x060013AF RID: 5039
    public override void ConfigurePreShow(Action<NavPopUp> callback)
    {
        base.ConfigurePreShow(callback);
        // The close button stays hidden until ConfigurePostShow turns it back on, so it is not
        // offered while the show runs.
        this.closeButton.SetActive(false);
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
        this.isHiding = false;
    }

    // Token: 0x060013B2 RID: 5042
    private void OnDisable()
    {
        // The flag is also cleared here, so a pop-up disabled before ConfigurePostHide runs does
        // not keep it set.
        this.isHiding = false;
    }

    // Token: 0x060013B3 RID: 5043
    public override void ConfigurePreHide(Action<NavPopUp> callback)
    {
        this.closeButton.SetActive(false);
        this.isHiding = true;
        // Rebinds before the hide. Claimed elements have cleared their init flag, so they reread
        // their status from their backend entry.
        this.InitializeDailyRewardItems();
        base.ConfigurePreHide(callback);
    }

    // Token: 0x060013B4 RID: 5044
    public void Setup()
    {
        ManagerRewards dailyRewardsBackend = ManagerRewards.Instance;
        dailyRewardsBackend.CheckDailyRewards();
        // When every day is claimed, the elements are left as they are, so the current element and
        // the buttons keep their last state.
        if (!dailyRewardsBackend.AreEverythingClaimed())
            this.InitializeDailyRewardItems();
    }

    // Token: 0x060013B5 RID: 5045
    private void InitializeDailyRewardItems()
    {
        // Clears the backing field rather than the property. The buttons then update once, at the
        // end, even when no element is ready.
        this._currentDailyReward = null;
        // Element i pairs with dailyRewards[i], so the backend array must be at least as long as
        // dailyRewardItems.
        for (int i = 0; i < this.dailyRewardItems.Length; i++)
        {
            bool flag = this.dailyRewardItems[i].InitializeDailyRewardItem(ManagerRewards.Instance.dailyRewards[i]) == DailyRewardStatus.READY_TO_GET_REWARD;
            DailyRewardStatus currentRewardState = this.dailyRewardItems[i].GetCurrentRewardState();
            // When several elements are ready, the last one wins: statuses CLAIMED, READY, READY
            // make element 2 current.
            if (flag && currentRewardState == DailyRewardStatus.READY_TO_GET_REWARD)
            {
                this.currentDailyReward = this.dailyRewardItems[i];
            }
        }
        // This call covers the case where no element is ready and the current element stays null,
        // which hides all three buttons.
        this.UpdateClaimButtons();
    }

    // Token: 0x060013B6 RID: 5046
    public void ClaimReward(bool doubleReward)
    {
        // Unity's overloaded bool check also treats a destroyed element as absent; a day that
        // cannot be claimed gives nothing, so no reward pop-up either.
        if (!this.currentDailyReward || !this.currentDailyReward.dailyRewardInfo.CanBeClaimed())
            return;
        this.currentDailyReward.ClaimThisReward(doubleReward);
        this.claimButton.gameObject.SetActive(false);
        this.claimButtonX2.gameObject.SetActive(false);
        this.claimCarButton.gameObject.SetActive(false);
        DaylyReward_Option price = this.currentDailyReward.dailyRewardInfo.currentRewardPrice;
        UIDailyRewardComplete_PopUp popUp = base.GetComponentInChildren<UIDailyRewardComplete_PopUp>(true);
        // Doubling applies only to the currency, so 50 becomes 100. A currency day passes
        // CarID.none, so the pop-up shows the amount instead of a car.
        popUp.InitPopUP(doubleReward ? price.currency * 2 : price.currency, this.currentDailyReward.dailyRewardInfo.IsCar ? price.carID : CarID.none);
        // The assignment replaces any handler left from an earlier claim.
        popUp.OnClosed = new Action(this.OnBonificationPopUpClosed);
        popUp.ShowPopUP();
        // Days are zero-based, so with seven rewards the last is day 6. Only after that day is
        // completion rechecked for analytics.
        if (this.currentDailyReward.dailyRewardInfo.day == ManagerRewards.Instance.dailyRewards.Length - 1)
            this.CheckDailyRewards();
        ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Bonification_Collect);
    }

    /// <summary>
    /// The doubled claim, once the rewarded ad is watched.
    /// </summary>
    public void Refresh()
    {
        this.ClaimReward(true);
    }

    // Token: 0x060013B7 RID: 5047
    private void OnBonificationPopUpClosed()
    {
        // Reactivates the first child under the claim button's parent once the completion pop-up
        // closes.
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
            // Every assignment refreshes the buttons, including each one made in the init loop.
            this._currentDailyReward = value;
            this.UpdateClaimButtons();
        }
    }

    // Token: 0x060013BA RID: 5050
    private void CheckDailyRewards()
    {
        ManagerRewards dailyRewardsBackend = ManagerRewards.Instance;
        dailyRewardsBackend.CheckDailyRewards();
        if (dailyRewardsBackend.AreEverythingClaimed())
            ManagerAnalytics.Instance.FireRetentionClaim("NewcomerRewardComplete");
    }

    // Token: 0x060013BB RID: 5051
    private void UpdateClaimButtons()
    {
        if (this.currentDailyReward == null)
        {
            this.claimButton.gameObject.SetActive(false);
            this.claimButtonX2.gameObject.SetActive(false);
            this.claimCarButton.gameObject.SetActive(false);
            return;
        }
        if (this.currentDailyReward.dailyRewardInfo.IsCar)
        {
            this.claimButton.gameObject.SetActive(false);
            this.claimButtonX2.gameObject.SetActive(false);
            this.claimCarButton.gameObject.SetActive(true);
            // The first Image found under the car button, which may be its own, gets the thumbnail
            // of the reward's car.
            this.claimCarButton.GetComponentInChildren<Image>().sprite = ManagerCarInfo.Instance.GetCarInfoByCarID(this.currentDailyReward.dailyRewardInfo.currentRewardPrice.carID).thumbnail;
            return;
        }
        // A currency day offers both the normal and the doubled claim.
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
    [SerializeField]
    private UIDailyRewardElement[] dailyRewardItems;

    // Token: 0x04001031 RID: 4145
    private UIDailyRewardElement _currentDailyReward;

    /// <summary>
    /// Set from the start of the hide until it finishes.
    /// </summary>
    private bool isHiding;
}
