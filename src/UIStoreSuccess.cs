using Cinemachine;
using EventUtils;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pconfig;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000284 RID: 644
public class UIStoreSuccess : NavPopUp
{

    // Token: 0x060013DF RID: 5087
    public void Setup(StoreItem item)
    {
        // The amount is cleared first so a previous purchase's text never shows.
        this.lbAmount.text = "";
        if (this.moneySprite)
        {
            this.moneySprite.SetActive(false);
        }
        if (Distinct.IsPeltador())
        {
            // Credit purchases show a bare number with the money sprite; other purchases show the
            // opportunity line plus the amount.
            if (item.Currency.IsCredits)
            {
                this.lbAmount.text = item.Currency.Amount.ToString();
                if (this.moneySprite)
                {
                    this.moneySprite.SetActive(true);
                }
                else
                {
                    UnityEngine.Debug.LogError("money sprite unassigned");
                }
            }
            else
            {
                LineBreaker lineBreaker = new LineBreaker(BaseCurrency.CURRENCY.CASH);
                this.lbAmount.text = lineBreaker.SetLine(item.Opportunity) + "\n+" + item.Currency.Amount.ToString();
            }
        }
        else
        {
            // The int overload also plays the sound, so in this branch the sound plays twice.
            this.Setup(item.Currency.Amount);
        }
        this.audioFX.ReproduceUISoundEffect();
    }

    // Token: 0x060013E0 RID: 5088
    public void Setup(int amount)
    {
        this.lbAmount.text = amount.ToString();
        if (this.moneySprite)
        {
            // A missing money sprite is skipped silently here; the other overload logs an error.
            this.moneySprite.SetActive(true);
        }
        this.audioFX.ReproduceUISoundEffect();
    }

    // Token: 0x0400105C RID: 4188
    public Text lbAmount;

    // Token: 0x0400105D RID: 4189
    public GameObject moneySprite;

    // Token: 0x0400105E RID: 4190
    public Audio.ManagerAudio.UI_AudioEvent audioFX;

}
