using GameAnalyticsSDK;
using System.Collections.Generic;

/// <summary>
/// Also implements IAnalitycsEvents, so it can stand in wherever the Amplitude controller is used.
/// </summary>
public class GameAnalitycsController : IAnalitycsEvents
{
	public void LogEvent(string eventId, Dictionary<string, object> paramsEvents)
	{
		GameAnalytics.NewDesignEvent(eventId, paramsEvents);
	}

	/// <summary>
	/// This overload takes an explicit currency and no parameter dictionary. The other LogRevenue
	/// overload is chosen by its parameter list.
	/// </summary>
	/// <summary>
	/// The business event takes the amount in cents of the currency.
	/// </summary>
	public void LogRevenue(string currency, string productId, double price, string receipt, string receiptSignature)
	{
		GameAnalytics.NewBusinessEvent(currency, (int)System.Math.Round(price * 100), "iap", productId, "store");
	}

	public void LogRevenue(string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents)
	{
	}

	public void SetUserDimmensions(Dictionary<string, object> userProperties)
	{
	}
}
