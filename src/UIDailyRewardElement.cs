/*
 * Shows one day of the daily reward row and holds that day's claim status.
 * InitializeDailyRewardItem binds a backend entry once: it stores the entry, reads its status and
 * fills the day and reward labels. Later calls return the cached status until ClaimThisReward
 * clears the init flag. A claim is accepted only from the ready status; it marks the element
 * claimed, tells ManagerRewards the day, and makes the next initialization read the entry again.
 */
using TMPro;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200027E RID: 638
public class UIDailyRewardElement : MonoBehaviour
{
    // Token: 0x060013C2 RID: 5058
    private void Awake()
    {
        this.isInited = false;
        // The rewards manager is cached here so that ClaimThisReward can report to it.
        this._managerRewards = ManagerRewards.Instance;
    }

    // Token: 0x060013C3 RID: 5059
    public DailyRewardStatus InitializeDailyRewardItem(DailyRewardInfo dailyInfo)
    {
        if (this.isInited)
        {
            // Once bound, the element ignores the new entry argument and returns the stored
            // status.
            return this.GetCurrentRewardState();
        }
        this.dailyRewardInfo = dailyInfo;
        this.rewardStatus = dailyInfo.CheckDailyReward();
        // Only car entries get the bonus key; every other entry takes the cash key.
        string text = dailyInfo.IsCar ? "DailyRewardBonus" : "DailyRewardCash";
        // The zero-based day is shown one-based, so day 0 formats as 1, and the same text goes on
        // both day labels.
        string text2 = string.Format(LocalizationManager.GetTranslation("str_day"), dailyInfo.day + 1);
        this.lbDay.text = text2;
        this.lbDayReadyToClaim.text = text2;
        if (string.Compare(text, "DailyRewardBonus") == 0 && dailyInfo.IsCar)
        {
            // A car reward shows the car id's enum name.
            this.lbReward.text = dailyInfo.currentRewardPrice.carID.ToString();
        }
        else
        {
            string text3 = dailyInfo.currentRewardPrice.currency.ToString();
            if (string.Compare(text, "DailyRewardWildcard") == 0)
                text3 = text3 + "\n" + LocalizationManager.GetTranslation("str_wildcards").Replace("{number}", "").ToLower().Trim();
            else if (string.Compare(text, "DailyRewardCash") == 0)
            {
                // Strips the number placeholder from the localized word, so 500 credits reads as
                // 500, a line break, then the lowercased, trimmed word.
                text3 = text3 + "\n" + LocalizationManager.GetTranslation("str_credits").Replace("{number}", "").ToLower().Trim();
                // Cash days resize and move the money image to fit this label layout.
                this.rewardMoneyImage.sizeDelta = new Vector2(0.883f, 1.411f);
                this.rewardMoneyImage.anchoredPosition = new Vector2(0f, 0.2f);
            }
            else if (string.Compare(text, "DailyRewardPearl") == 0)
            {
                text3 = text3 + "\n" + LocalizationManager.GetTranslation("str_pearls");
                this.rewardMoneyImage.sizeDelta = new Vector2(0.925f, 0.573f);
                this.rewardMoneyImage.anchoredPosition = new Vector2(0f, 0.48f);
            }
            else if (string.Compare(text, "DailyRewardOpportunityTokens") == 0)
            {
                text3 = text3 + "\n" + LocalizationManager.GetTranslation("str_opportunitytokens");
                this.rewardMoneyImage.sizeDelta = new Vector2(1.041f, 0.683f);
                this.rewardMoneyImage.anchoredPosition = new Vector2(-0.003f, 0.5f);
            }
            this.lbReward.text = text3;
        }
        // From here on, calls return the cached status until a claim resets this flag.
        this.isInited = true;
        return this.GetCurrentRewardState();
    }

    // Token: 0x060013C4 RID: 5060
    public DailyRewardStatus GetCurrentRewardState()
    {
        // Returns the stored status without rereading the backend entry.
        return this.rewardStatus;
    }

    // Token: 0x060013C5 RID: 5061
    public void ClaimThisReward(bool doubleReward)
    {
        // Only a ready day can be claimed; anything else logs an error and never reaches the
        // manager.
        if (this.rewardStatus != DailyRewardStatus.READY_TO_GET_REWARD)
        {
            UnityEngine.Debug.LogError("This REWARD VISUAL cannot be clained");
            return;
        }
        // The local status becomes claimed before the backend is told.
        this.rewardStatus = DailyRewardStatus.CLAIMED;
        this._managerRewards.claimDailyReward((uint)this.dailyRewardInfo.day, doubleReward);
        // Clearing the flag makes the next InitializeDailyRewardItem rebind and read the entry's
        // status afresh.
        this.isInited = false;
    }

    // Token: 0x04001039 RID: 4153
    public DailyRewardInfo dailyRewardInfo;

    // Token: 0x0400103A RID: 4154
    [SerializeField]
    [Header("Reward Manipulation Components")]
    private RectTransform readyToClaimElement;

    // Token: 0x0400103B RID: 4155
    [SerializeField]
    [Header("Claimed Components")]
    private RectTransform claimedElements;

    // Token: 0x0400103C RID: 4156
    [SerializeField]
    [Header("Reward Info Components")]
    private TextMeshProUGUI lbReward;

    // Token: 0x0400103D RID: 4157
    [SerializeField]
    private RectTransform rewardMoneyImage;

    // Token: 0x0400103E RID: 4158
    [SerializeField]
    private TextMeshProUGUI lbDay;

    // Token: 0x0400103F RID: 4159
    [SerializeField]
    private TextMeshProUGUI lbDayReadyToClaim;

    // Token: 0x04001040 RID: 4160
    [SerializeField]
    [Header("Auxiliar Components")]
    private bool isCarReward;

    // Token: 0x04001041 RID: 4161
    [SerializeField]
    private Image rewardCarImage;

    // Token: 0x04001042 RID: 4162
    [SerializeField]
    private TextMeshProUGUI daysRemainingTextPro;

    // Token: 0x04001043 RID: 4163
    [SerializeField]
    private CanvasGroup canvasGroup;

    // Token: 0x04001044 RID: 4164
    private bool isInited;

    // Token: 0x04001045 RID: 4165
    private DailyRewardStatus rewardStatus;

    // Token: 0x04001046 RID: 4166
    private ManagerRewards _managerRewards;
}
