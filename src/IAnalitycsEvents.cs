/*
 * A contract for an analytics backend that logs named events with parameters and logs purchase
 * revenue together with receipt and signature data.
 */
using System.Collections.Generic;

public interface IAnalitycsEvents
{
    void LogEvent (string eventId, Dictionary<string, object> paramsEvents);
    void LogRevenue (string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents);
}
