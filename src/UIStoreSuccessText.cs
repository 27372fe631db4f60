using Cinemachine;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000286 RID: 646
public class UIStoreSuccessText : NavPopUp
{
	// Token: 0x060013E4 RID: 5092
	public void Setup(StoreItem item)
	{
		// Cleared first so a previous amount never stays on screen.
		this.lbAmount.text = "";
		this.Setup(((InAppCurrency)InAppsManager.Instance.GetInappByItemID(item)).reward);
	}

	// Token: 0x060013E5 RID: 5093
	public void Setup(int amount)
	{
		// Shows only the bare number, with no sprite and no sound.
		this.lbAmount.text = amount.ToString();
	}

	// Token: 0x04001061 RID: 4193
	public Text lbAmount;
}
