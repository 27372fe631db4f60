/*
 * Exposes two events that pass IronSourceImpressionData to their subscribers.
 */
using System;

public interface IUnityImpressionData
{
    event Action<IronSourceImpressionData> OnImpressionDataReady;
    event Action<IronSourceImpressionData> OnImpressionSuccess;
}
