using Rate;
using UnityEngine;

/// <summary>
/// The other half of UIRateUs: where a rating goes, the store page for a good one and the
/// feedback e-mail for the rest.
/// </summary>
public partial class UIRateUs
{
	public string[] feedbackReceipients;

	private BaseStore GetMyStore()
	{
		return new BaseStore(PlatformTools.RateAppUrl);
	}

	private string[] GetMyReceipients()
	{
		return feedbackReceipients != null && feedbackReceipients.Length > 0 ? feedbackReceipients : null;
	}

	private string GetMessage()
	{
		return "Rating: " + starsNum + "/5\nVersion: " + Application.version + "\n";
	}
}
