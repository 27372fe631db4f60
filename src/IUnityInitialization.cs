/*
 * Exposes one parameterless event that subscribers use to learn that SDK initialization has
 * completed.
 */
using System;

public interface IUnityInitialization
{
    event Action OnSdkInitializationCompletedEvent;
}
