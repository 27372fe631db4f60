using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;

/// <summary>
/// A purchase receipt as the store hands it over ({"Store", "TransactionID", "Payload"}), with the
/// store item bought and the player's owned in-apps, sent on as JSON.
/// </summary>
[Serializable]
public class CustomParserReceipt
{
	public string store;
	public string transactionID;
	public string payload;
	public int enfStoreItem;
	public List<string> ownedInappsList;

	/// <summary>
	/// False when the receipt is not a store's receipt.
	/// </summary>
	public bool ParseReceipt(string receipt)
	{
		Dictionary<string, object> wrapper = MiniJson.JsonDecode(receipt) as Dictionary<string, object>;
		if (wrapper == null || !wrapper.ContainsKey("Store") || !wrapper.ContainsKey("TransactionID"))
			return false;
		store = wrapper["Store"] as string;
		transactionID = wrapper["TransactionID"] as string;
		payload = wrapper.ContainsKey("Payload") ? wrapper["Payload"] as string : null;
		return !string.IsNullOrEmpty(store) && !string.IsNullOrEmpty(transactionID);
	}
}
