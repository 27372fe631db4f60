/*
 * Subscription states, with not_subscribed as the zero default.
 */
using UnityEngine;


public enum SubscriptionStatus
{
    not_subscribed,
    subscribed,
    subscribed_free_trial,
    unsubscribed,
    subscribed_recurring
}
