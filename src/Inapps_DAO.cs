/*
 * Holds the player's in-app purchase state: whether they have ever subscribed, a stored date, the
 * subscription status, the owned product ids and the last purchase that was started.
 * SerializeField makes Unity's serializer write the private backing fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Inapps_DAO : DAO
{
	[SerializeField]
	private bool _hasSubscribedAnytime;

	[SerializeField]
	private AIMDateTime _lastDateTime;

	[SerializeField]
	private SubscriptionStatus _subscriptionStatus;

	/// <summary>
	/// Product ids of the in-apps the player owns (non-consumables and subscriptions).
	/// </summary>
	public List<string> ownedInappsList = new List<string>();

	public string lastPurchaseStarted_Id;

	public bool hasSubscribedAnytime
	{
		get
		{
			return _hasSubscribedAnytime;
		}
		set
		{
			_hasSubscribedAnytime = value;
		}
	}

	public AIMDateTime lastDateTime
	{
		get
		{
			return _lastDateTime;
		}
		set
		{
			_lastDateTime = value;
		}
	}

	public SubscriptionStatus subscriptionStatus
	{
		get
		{
			return _subscriptionStatus;
		}
		set
		{
			_subscriptionStatus = value;
		}
	}

	/// <summary>
	/// Stores only the item id, and each call overwrites the previous one.
	/// </summary>
	public void OnPurchaseStarted(string itemId, string title)
	{
		lastPurchaseStarted_Id = itemId;
	}
}
