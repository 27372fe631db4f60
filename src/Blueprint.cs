/*
 * A collectible pickup: when a collider tagged as the player enters its trigger, it adds one to
 * its blueprint's owned count, announces the pickup, plays an optional sound and hides itself.
 */
using UnityEngine;

public class Blueprint : MonoBehaviour
{
	public BlueprintID blueprint;

	private BlueprintInfo blueprintInfo;

	private Audio.ManagerAudio.GameplayFX_AudioEvent fx_sound;

	private void Start()
	{
		this.blueprintInfo = ManagerBlueprint.Instance.GetBlueprintInfoByID(this.blueprint);
		this.fx_sound = base.GetComponent<Audio.ManagerAudio.GameplayFX_AudioEvent>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag(Tags.PLAYER))
		{
			this.ItemPicked();
		}
	}

	public void ItemPicked()
	{
		this.blueprintInfo.AmountOwned++;
		ManagerBlueprint.Instance.LaunchNewBlueprintEvent(this.blueprint);
		if (this.fx_sound)
		{
			this.fx_sound.ReproduceGameplayFXSoundEffect();
		}
		// Deactivating the object stops further trigger calls, so a single pickup is counted once.
		base.gameObject.SetActive(false);
	}
}
