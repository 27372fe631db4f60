// Stand-in for the Amplitude analytics SDK (Amplitude): it logs what it is given.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// receipt and receiptSignature are dropped in this stub, which only writes a log line; the
/// Amplitude SDK sends them along with the revenue event so the purchase can be verified.
/// </summary>
public class Amplitude
{
    static readonly Amplitude instance = new Amplitude();

    public static Amplitude getInstance() { return instance; }

    public void logEvent(string eventType, IDictionary<string, object> eventProperties) { Log("event " + eventType + Format(eventProperties)); }

    public void logRevenue(string productId, int quantity, double price, string receipt, string receiptSignature, string revenueType, IDictionary<string, object> eventProperties)
    {
        Log("revenue " + productId + " x" + quantity + " " + price + " " + revenueType + Format(eventProperties));
    }

    public void setUserProperty(string property, object value) { Log("user property " + property + "=" + value); }

    public void setOnceUserProperty(string property, object value) { Log("user property once " + property + "=" + value); }

    public void setUserProperties(IDictionary<string, object> properties) { Log("user properties" + Format(properties)); }

    static string Format(IDictionary<string, object> values)
    {
        return values == null ? "" : " {" + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)) + "}";
    }

    static void Log(string message) { Debug.Log("Amplitude: " + message); }
}
