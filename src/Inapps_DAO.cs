using System;
using AIM;
using UnityEngine;

[Serializable]
public class Inapps_DAO : DAO
{
	/// <summary>
	/// These fields are private but marked SerializeField, so Unity still stores them while callers
	/// use the properties.
	/// </summary>
	[SerializeField]
	private bool _hasSubscribedAnytime;

	[SerializeField]
	private AIMDateTime _lastDateTime;

	/// <summary>
	/// Stored together with lastDateTime and hasSubscribedAnytime in the same record.
	/// </summary>
	[SerializeField]
	private SubscriptionStatus _subscriptionStatus;

	public bool hasSubscribedAnytime
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public AIMDateTime lastDateTime
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public SubscriptionStatus subscriptionStatus
	{
		get
		{
			return default(SubscriptionStatus);
		}
		set
		{
		}
	}
}
