using System;

public enum InteractableID
{
	CryptographerMonitor,
	BusinessMonitor,
	AbandonedMonitor
}

/// <summary>
/// The interactables of the scene: a purchased bundle hands its interactable on to them.
/// </summary>
public class InteractionSystem : Singleton<InteractionSystem>
{
	public static event Action<InteractableID> InteractablePurchased;

	public void PurchasedInteractableBundle(InteractableID interactable)
	{
		InteractablePurchased?.Invoke(interactable);
	}
}
