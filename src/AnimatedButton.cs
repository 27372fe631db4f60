/*
 * Plays an IN sequence whenever the object is enabled and an OUT sequence on Hide, and the object
 * deactivates itself when OUT completes. Both sequences are killed before either one plays, and
 * again on disable.
 */
using UnityEngine;
using DG.Tweening;

public class AnimatedButton : MonoBehaviour {

	public AimSequence INSequence;
	public AimSequence OUTSequence;
	public UnityEngine.UI.Button button;
	
	void OnEnable () {
		Show();
	}
	
	void OnDisable () {
		if (INSequence != null)
			INSequence.Kill();

		if (OUTSequence != null)
			OUTSequence.Kill();
	}

	public void Show () {
		if (INSequence != null)
			INSequence.Kill();

		if (OUTSequence != null)
			OUTSequence.Kill();

		if (INSequence != null) {
			INSequence.Play();
		}

	}

	public void Hide () {

		if (INSequence != null)
			INSequence.Kill();

		if (OUTSequence != null)
			OUTSequence.Kill();

		// With no OUT sequence the object stays active, because only OnHideComplete deactivates
		// it.
		if (OUTSequence == null) {
			return;	
		}
		OUTSequence.Play().OnComplete(OnHideComplete);
	}

	/// <summary>
	/// Hidden once the OUT sequence has played; enabling it again plays the IN sequence.
	/// </summary>
	void OnHideComplete () {
		gameObject.SetActive(false);
	}
} 
