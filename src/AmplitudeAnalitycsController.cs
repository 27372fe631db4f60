/*
 * Forwards each analytics call to the Amplitude instance held by the controller, passing event
 * names, values and parameter dictionaries through unchanged.
 */
using System.Collections.Generic;

public class AmplitudeAnalitycsController : IAnalitycsEvents
{
	/// <summary>
	/// Fetched from Amplitude.getInstance when the controller is created, and used by every method
	/// below.
	/// </summary>
	private Amplitude amplitude = Amplitude.getInstance();

	public void SetOnceUserProperty(string eventId, object value)
	{
		this.amplitude.setOnceUserProperty(eventId, value);
	}

	public void SetUserProperty(string eventId, object value)
	{
		this.amplitude.setUserProperty(eventId, value);
	}

	public void SetUserProperties(Dictionary<string, object> userProperties)
	{
		this.amplitude.setUserProperties(userProperties);
	}

	public void LogRevenue(string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents)
	{
		// Each purchase is logged with a quantity of 1 and a null argument before the event
		// parameters.
		this.amplitude.logRevenue(productId, 1, price, receipt, receiptSignature, null, paramsEvents);
	}

	public void LogEvent(string eventId, Dictionary<string, object> paramsEvents)
	{
		this.amplitude.logEvent(eventId, paramsEvents);
	}
}
