/*
 * Drives a challenge entry-point marker: it shows, scales and tints the marker mesh by the
 * player's distance, and it toggles a 3D canvas holder that all instances share. Awake creates the
 * static holder if it is missing. It then finds the ChallengeEntryPointTrigger through the
 * EntryPointPositionScaler on the renderer's parent, subscribes EnableVisuals and DisableVisuals
 * to challenge activation and completion, and registers UpdatePlayerCar with the action phase's
 * car callback. Update runs the distance logic only while UpdateCanvasOnDistance is true, which
 * holds while the challenge is not completed. Because CanvasHolderAux is static, any instance
 * showing or hiding it affects every other marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntryPointVisualCanvas_aux : MonoBehaviour
{
	private void Awake()
	{
		List<string> collection;
		// The holder is static, so only the first instance to wake instantiates the prefab and
		// later instances reuse it.
		if (EntryPointVisualCanvas_aux.CanvasHolderAux == null)
		{
			Canvas3DHolder component = Instantiate<Canvas3DHolder>(this.CanvasHolderPrefab).GetComponent<Canvas3DHolder>();
			EntryPointVisualCanvas_aux.CanvasHolderAux = component;
			UIEntryPointCanvasHelper component2 = component.camFakeFollow.GetComponent<UIEntryPointCanvasHelper>();
			// The prompt has three lines, with the welcome text between two separators.
			collection = new List<string>
			{
				UIEntryPointCanvasHelper.Announces.separator.Value,
				UIEntryPointCanvasHelper.Announces.welcome.Value,
				UIEntryPointCanvasHelper.Announces.separator.Value
			};
			component2.SetEntryPointPrompt(collection);
			component2.SetFadeState(-1, false);
			// The new holder starts with its child hidden; EnableVisuals or OnEnable shows it
			// later.
			component.HideChild();
		}
		if (this.CanvasContent != null)
		{
			// Reparents this marker's own canvas content under the shared holder object.
			this.CanvasContent.SetParentAndAlign(EntryPointVisualCanvas_aux.CanvasHolderAux.gameObject);
		}
		this.entryPointBlock = new MaterialPropertyBlock();
		this.colorPropId = Shader.PropertyToID("_TintColor");
		// The limits are squared so Update can compare them with SqrMagnitude without a square
		// root; for example, 10 and 50 become 100 and 2500.
		this.sqrMinDistance = this.minPlayerDistance * this.minPlayerDistance;
		this.sqrMaxDistance = this.maxPlayerDistance * this.maxPlayerDistance;
		// Requires the renderer's parent to carry an EntryPointPositionScaler; the trigger and its
		// challengeInfo are cached from it.
		this.entryPoint = ((EntryPointPositionScaler)this.entryPointRenderer.transform.parent.GetComponent(typeof(EntryPointPositionScaler))).component;
		this.challengeInfo = this.entryPoint.challengeInfo;
		this.challengeInfo.ChallengeActivated.on += this.EnableVisuals;
		this.challengeInfo.ChallengeCompleted.on += this.DisableVisuals;
		// Distance-driven updates run only for a challenge that is not completed.
		this.UpdateCanvasOnDistance = !this.challengeInfo.IsCompleted;
		if (this.challengeInfo.IsCompleted)
		{
			this.entryPointRenderer.gameObject.SetActive(false);
		}
		else
		{
			// The closure captures this, so UpdatePlayerCar guards against being called after the
			// component is destroyed.
			Action<AIM_CarInput> action = delegate(AIM_CarInput car)
			{
				this.UpdatePlayerCar(car);
			};
			// If no player exists yet, the callback runs once one appears; when one exists it is
			// applied now, and again with each new car.
			ActionPhaseLogic.activeInstance.carInputManagerCB += action;
		}
	}

	private void Start()
	{
		if (this.entryPoint != null)
		{
			// ChallengeCompleted comes from ManagerChallenges by ID, separately from the cached
			// challengeInfo that set UpdateCanvasOnDistance.
			this.ChallengeCompleted = ManagerChallenges.Instance.GetChallenge(this.entryPoint.ChallengeID).IsCompleted;
		}
		// With distance updates off, the holder is hidden here unless the manager reports the
		// challenge as completed.
		if (!this.UpdateCanvasOnDistance && !this.ChallengeCompleted)
		{
			EntryPointVisualCanvas_aux.CanvasHolderAux.Hide();
		}
	}

	private void OnEnable()
	{
		// When no distance logic runs, enabling the marker shows the holder child directly.
		if (!this.UpdateCanvasOnDistance)
		{
			EntryPointVisualCanvas_aux.CanvasHolderAux.ShowChild();
		}
	}

	private void OnDisable()
	{
		// Unsubscribes from the events Awake subscribed to; OnDestroy repeats this for whichever
		// owner component the parent holds.
		if (this.challengeInfo != null)
		{
			this.challengeInfo.ChallengeActivated.on -= this.EnableVisuals;
			this.challengeInfo.ChallengeCompleted.on -= this.DisableVisuals;
		}
		// The null check covers a shared holder that has already been destroyed during teardown.
		if (EntryPointVisualCanvas_aux.CanvasHolderAux != null)
		{
			EntryPointVisualCanvas_aux.CanvasHolderAux.Hide();
		}
	}

	private void OnDestroy()
	{
		// Looks the owner up again from the parent instead of using the cached challengeInfo, and
		// tries the position scaler first.
		EntryPointPositionScaler entryPointPositionScaler = (EntryPointPositionScaler)this.entryPointRenderer.transform.parent.GetComponent(typeof(EntryPointPositionScaler));
		if (entryPointPositionScaler != null)
		{
			if (entryPointPositionScaler.component.challengeInfo != null)
			{
				entryPointPositionScaler.component.challengeInfo.ChallengeActivated.on -= this.EnableVisuals;
				entryPointPositionScaler.component.challengeInfo.ChallengeCompleted.on -= this.DisableVisuals;
			}
			return;
		}
		// This is the fallback owner when the parent has no EntryPointPositionScaler.
		MimicEntryPointForPayPerView mimicEntryPointForPayPerView = (MimicEntryPointForPayPerView)this.entryPointRenderer.transform.parent.GetComponent(typeof(MimicEntryPointForPayPerView));
		if (mimicEntryPointForPayPerView != null && mimicEntryPointForPayPerView.component.challengeInfo != null)
		{
			mimicEntryPointForPayPerView.component.challengeInfo.ChallengeActivated.on -= this.EnableVisuals;
			mimicEntryPointForPayPerView.component.challengeInfo.ChallengeCompleted.on -= this.DisableVisuals;
		}
	}

	private void Update()
	{
		if (this.UpdateCanvasOnDistance)
		{
			// Squared distance from the player to the challenge start.
			this.__distance = UnityEngine.Vector3.SqrMagnitude(this.player.position - this.entryPoint.GetWorldStartPosition_public());
			// flag is true when the player is inside the outer range, and flag2 is true when the
			// player is beyond the inner range.
			bool flag = this.__distance < this.sqrMaxDistance;
			bool flag2 = this.__distance > this.sqrMinDistance;
			// The renderer is toggled only when its state differs. Leaving the outer range also
			// hides the shared holder.
			if (this.entryPointRenderer.enabled != flag)
			{
				if (flag)
				{
					this.entryPointRenderer.enabled = true;
				}
				else
				{
					EntryPointVisualCanvas_aux.CanvasHolderAux.Hide();
					this.entryPointRenderer.enabled = false;
				}
			}
			if (this.entryPointRenderer.enabled)
			{
				if (flag2)
				{
					// Scaling and the uncompleted tint apply only while driving freely; otherwise
					// the marker sits at maxScale with the completed color.
					flag2 = (ActionPhaseLogic.activeInstance.gameState == ActionPhaseLogic.GameState.PlayMode);
				}
				// In the scaled case, the PlayMode factor is always 1 because flag2 already
				// requires PlayMode, so num = minScale + 1 - (1 - t)·(maxScale - minScale), where
				// t = (distance - minPlayerDistance) / (maxPlayerDistance - minPlayerDistance).
				// For example, with scales 0.5 and 1.5, ranges 10 and 50, and the player at 30: t
				// = 0.5 and num = 0.5 + 1 - 0.5 = 1.0.
				float num = flag2 ? (this.minScale + (1f - (1f - (Mathf.Sqrt(this.__distance) - this.minPlayerDistance) / (this.maxPlayerDistance - this.minPlayerDistance)) * (1f - (float)((ActionPhaseLogic.activeInstance.gameState == ActionPhaseLogic.GameState.PlayMode) ? 0 : 1)) * (this.maxScale - this.minScale))) : this.maxScale;
				// Scale is always written uniformly, so only x is compared; the write is skipped
				// when the change is within __EPSILON.
				if (Mathf.Abs(num - (float)this.entryPointRenderer.transform.parent.localScale.x) > this.__EPSILON)
				{
					this.entryPointRenderer.transform.parent.localScale = new UnityEngine.Vector3(num, num, num);
				}
				// The block is cleared and refilled every frame, so the tint is the only
				// per-renderer override.
				this.entryPointBlock.Clear();
				Color value = flag2 ? this.notCompletedColor : this.completedColor;
				UnityEngine.Vector4 value2 = (UnityEngine.Vector4)value;
				// Alpha always comes from notCompletedColor, so the alpha of completedColor has no
				// effect.
				value2.w = this.notCompletedColor.a;
				this.entryPointBlock.SetVector(this.colorPropId, value2);
				this.entryPointRenderer.SetPropertyBlock(this.entryPointBlock);
				// For an uncompleted challenge, EnableVisuals runs every frame while the marker is
				// visible, so it can switch the renderer off when the game state changes.
				if (!this.ChallengeCompleted)
				{
					this.EnableVisuals();
				}
			}
		}
		// When MimicRef is set, this object copies its pose every frame, whether or not the
		// distance logic ran.
		if (this.MimicRef != null)
		{
			base.transform.position = this.MimicRef.position;
			base.transform.rotation = this.MimicRef.rotation;
		}
	}

	private void UpdatePlayerCar(AIM_CarInput carInput)
	{
		// Unity's bool operator is false for a destroyed object, so a callback that arrives after
		// destruction does nothing.
		if (!this) return;
		this.UpdateCanvasOnDistance = !this.challengeInfo.IsCompleted;
		// Later distance checks in Update measure from this car's transform.
		this.player = carInput.transform;
		this.ChallengeCompleted = ManagerChallenges.Instance.GetChallenge(this.entryPoint.ChallengeID).IsCompleted;
		// Same rule as Start, except that the visuals are disabled instead of only hiding the
		// holder.
		if (!this.UpdateCanvasOnDistance && !this.ChallengeCompleted)
		{
			this.DisableVisuals();
		}
	}

	private void EnableVisuals()
	{
		// Shows the child only if the holder has none, so repeated calls from Update do not show
		// it again.
		if (!EntryPointVisualCanvas_aux.CanvasHolderAux.HaveChilds)
		{
			EntryPointVisualCanvas_aux.CanvasHolderAux.ShowChild();
		}
		if (ActionPhaseLogic.activeInstance && this.entryPointRenderer.enabled)
		{
			// Keeps the renderer on only for game states below 2 (not paused); it never re-enables
			// a renderer that is already off.
			this.entryPointRenderer.enabled = ((int)ActionPhaseLogic.activeInstance.gameState < 2);
		}
	}

	private void DisableVisuals()
	{
		// The holder child is hidden only if present, while the renderer is always switched off.
		if (EntryPointVisualCanvas_aux.CanvasHolderAux.HaveChilds)
		{
			EntryPointVisualCanvas_aux.CanvasHolderAux.HideChild();
		}
		this.entryPointRenderer.enabled = false;
	}

	static EntryPointVisualCanvas_aux()
	{
	}

	public Canvas3DHolder CanvasHolderPrefab;

	public GameObject CanvasContent;

	public Color notCompletedColor;

	public Color completedColor;

	public Sprite radarIcon;

	public Sprite destructionIcon;

	public Sprite trialIcon;

	public MeshRenderer entryPointRenderer;

	public float minScale;

	public float maxScale;

	public float minPlayerDistance;

	public float maxPlayerDistance;

	/// <summary>
	/// Holds the squared distance, not the distance.
	/// </summary>
	public float __distance;

	private MaterialPropertyBlock entryPointBlock;

	private int colorPropId;

	private float sqrMinDistance;

	private float sqrMaxDistance;

	private ChallengeInfo challengeInfo;

	private Transform player;

	private ChallengeEntryPointTrigger entryPoint;

	private bool UpdateCanvasOnDistance;

	private float __EPSILON;

	/// <summary>
	/// Shared by every instance and created by the first Awake.
	/// </summary>
	private static Canvas3DHolder CanvasHolderAux;

	/// <summary>
	/// Read from ManagerChallenges in Start and in UpdatePlayerCar. Update calls EnableVisuals only
	/// while it is false.
	/// </summary>
	private bool ChallengeCompleted;

	private Transform MimicRef;
}
