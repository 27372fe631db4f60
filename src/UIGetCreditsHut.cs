/*
 * Builds the starter pack label from the localized free text, a space, the pack's currency amount
 * and a suffix, then hides that offer. While enabled, it listens for purchases and hides both the
 * offer and the get credits label after a purchase made now.
 */
using TMPro;
using UnityEngine;

public class UIGetCreditsHut : MonoBehaviour
{
	public void OnEnable()
	{
		InAppsManager.PurchaseDone += this.OnPurchaseDone;
		// Shown as the amount when no starter pack exists.
		string text = "0";
		InAppStarterPack starterpackCreditsOffer = InAppsManager.Instance.inappsQuery.GetStarterPack();
		if (starterpackCreditsOffer != null)
		{
			text = starterpackCreditsOffer.currency.ToString();
		}
		else
		{
			Debug.LogWarning("There is no Starterpack Credits Offer");
		}
		this.starterpackParent.GetComponentInChildren<TextMeshProUGUI>().text = string.Concat(new string[]
		{
			LocalizationManager.GetTranslation("Polaris_GUI/UI_IAP_FREE"),
			" ",
			text,
			LocalizationManager.GetTranslation("Polaris_GUI/mini_credits_sufix")
		});
		this.starterpackParent.SetActive(false);
	}

	private void OnDisable()
	{
		InAppsManager.PurchaseDone -= this.OnPurchaseDone;
	}

	public void OnPurchaseDone(StoreItem item, bool currentPurchase)
	{
		if (currentPurchase)
		{
			this.starterpackParent.SetActive(false);
			this.lbGetCredits.SetActive(false);
		}
	}

	public GameObject starterpackParent;

	public GameObject lbGetCredits;
}
