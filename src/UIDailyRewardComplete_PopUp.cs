using Cinemachine;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200027D RID: 637
public class UIDailyRewardComplete_PopUp : MonoBehaviour
{
    // Token: 0x060013BD RID: 5053
    public void InitPopUP(int currency, CarID carID)
    {
        // A currency reward comes with CarID.none.
        this.currencyReward = currency;
        this.carIDReward = carID;
        this.rewardsIsCar = carID != CarID.none;
    }

    // Token: 0x060013BE RID: 5054
    public void ShowPopUP()
    {
        base.gameObject.SetActive(true);
        // Callbacks are placed on a single timeline: sound at 1s, car shown at 1.1s, car hidden at
        // 2.6s, popup closed at 3s.
        Sequence sequence = DOTween.Sequence();
        if (this.rewardsIsCar)
        {
            sequence.InsertCallback(1f, delegate ()
            {
                this.ui_sound.ReproduceUISoundEffect();
            });
            sequence.InsertCallback(1.1f, delegate ()
            {
                this.sp_car.gameObject.SetActive(true);
            });
            sequence.InsertCallback(2.6f, delegate ()
            {
                this.sp_car.gameObject.SetActive(false);
            });
            sequence.InsertCallback(3f, new TweenCallback(this.HidePopUP));
            // The illustration is set right away, before the 1.1s callback shows it.
            if (this.carIDReward != null)
                this.sp_car.sprite = ManagerCarInfo.Instance.GetCarInfoByCarID(this.carIDReward).thumbnail;
        }
        else
        {
            // The currency path adds no timed callbacks, so this popup is not closed
            // automatically.
            this.sp_currency.gameObject.SetActive(true);
            this.lb_currency.text = "+" + this.currencyReward.ToString();
        }
        sequence.Play<Sequence>();
    }

    // Token: 0x060013BF RID: 5055
    public void HidePopUP()
    {
        base.gameObject.SetActive(false);
        this.sp_car.gameObject.SetActive(false);
        this.sp_currency.gameObject.SetActive(false);
        if (this.OnClosed != null)
            this.OnClosed();
    }

    // Token: 0x060013C0 RID: 5056
    public void RewardsSuccessPopUP_OkButton()
    {
        // The car sprite is only active between 1.1s and 2.6s, so pressing OK outside that window
        // skips equipping the car.
        if (this.sp_car.gameObject.activeSelf)
        {
            ManagerDAO.Instance.PlayerInfo.selectedCar = this.carIDReward;
        }
        this.HidePopUP();
    }

    // Token: 0x04001032 RID: 4146
    public Image sp_car;

    // Token: 0x04001033 RID: 4147
    public Image sp_currency;

    // Token: 0x04001034 RID: 4148
    public Text lb_currency;

    // Token: 0x04001035 RID: 4149
    public Audio.ManagerAudio.UI_AudioEvent ui_sound;

    /// <summary>
    /// Called once the popup is closed.
    /// </summary>
    public System.Action OnClosed;

    // Token: 0x04001036 RID: 4150
    private int currencyReward;

    // Token: 0x04001037 RID: 4151
    private CarID carIDReward;

    // Token: 0x04001038 RID: 4152
    private bool rewardsIsCar;
}
