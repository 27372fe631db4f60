/*
 * Drives an entry point's floating marker. When the entry point is configured, it picks an icon by
 * challenge type and tints the entry point mesh by completion. Once the player car is known, it
 * shows a canvas holder. While that is active, each Update turns the holder toward the player,
 * scales the content by squared distance, and hides everything once the player is within the
 * challenge's pass window. The holder is static, so all instances share it, and the last Enable or
 * Disable call decides whether it is visible.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class EntryPointVisualCanvas : MonoBehaviour
{
    public Canvas3DHolder CanvasHolderPrefab;
    public GameObject CanvasContent;
    public GameObject notCompletedChallenge;
    public GameObject completedChallenge;

    public Color notCompletedColor;
    public Color completedColor;
    public Image iconContainer;

    public Image challengeIcon;

    public Sprite radarIcon;
    public Sprite destructionIcon;
    public Sprite trialIcon;

    public MeshRenderer entryPointRenderer;

    public float minScale;
    public float maxScale;

    public float minPlayerDistance;
    public float maxPlayerDistance;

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
    /// Created by the first Awake to find it null and then reused by every instance.
    /// </summary>
    private static Canvas3DHolder CanvasHolder;
    private bool ChallengeCompleted;

    private Transform MimicRef;

    private void Awake()
    {
        entryPoint = GetComponent<ChallengeEntryPointTrigger>();
        Assert.IsNotNull(entryPoint);
        entryPoint.OnEntryPointUnlockInit += ConfigureEntryPointVisuals;

        if (CanvasHolder == null)
        {
            CanvasHolder = Instantiate(CanvasHolderPrefab);
            // Empties the Texts and Sprites roots of the newly created holder.
            for (int i = CanvasHolder.Texts.childCount - 1; i >= 0; i--)
                Destroy(CanvasHolder.Texts.GetChild(i).gameObject);
            for (int i = CanvasHolder.Sprites.childCount - 1; i >= 0; i--)
                Destroy(CanvasHolder.Sprites.GetChild(i).gameObject);
        }
        // Runs for each instance, so each new entry point hides the shared holder until its
        // visuals are enabled.
        CanvasHolder.gameObject.SetActive(false);
    }

    private void Start()
    {
        // The limits are squared once so Update can compare them with sqrMagnitude.
        sqrMinDistance = minPlayerDistance * minPlayerDistance;
        sqrMaxDistance = maxPlayerDistance * maxPlayerDistance;
    }

    private void OnEnable()
    {
        // If GetState reports true when enabled, the entry point is configured at once instead of
        // waiting for OnEntryPointUnlockInit.
        if (entryPoint.GetState())
        {
            ConfigureEntryPointVisuals(entryPoint.challenge);
        }
    }

    private void OnDisable()
    {
        // Cleared so the next ConfigureEntryPointVisuals call builds a new block.
        entryPointBlock = null;
        DisableVisuals();
    }

    private void OnDestroy()
    {
        entryPoint.OnEntryPointUnlockInit -= ConfigureEntryPointVisuals;
        if (ActionPhaseLogic.activeInstance)
            ActionPhaseLogic.activeInstance.carInputManagerCB -= UpdatePlayerCar;
    }

    private void Update()
    {
        if (!UpdateCanvasOnDistance) return;

        Vector3 position;
        Vector3 a = (position = player.position) - CanvasContent.transform.position;
        float sqrMagnitude = a.sqrMagnitude;

        Transform transform1 = CanvasHolder.transform;
        // The target uses the holder's own height, so the holder only turns around its vertical
        // axis.
        transform1.LookAt(new Vector3(position.x, transform1.position.y, position.z), transform1.up);

        // Example: minPlayerDistance 5 and maxPlayerDistance 20 give 25 and 400; a player 15 away
        // gives (225 - 25) / 400 = 0.5, so the scale is halfway between minScale and maxScale.
        // Anything at 5 or closer clamps to minScale.
        float t = Mathf.Clamp01((sqrMagnitude - this.sqrMinDistance) / this.sqrMaxDistance);
        float scale = Mathf.Lerp(minScale, maxScale, t);

        CanvasContent.transform.localScale = scale * Vector3.one;

        float dMag = a.magnitude;
        // The pass window is compared with the real distance. Inside it, the marker hides and
        // stops updating until UpdatePlayerCar enables it again.
        if (UpdateCanvasOnDistance && dMag <= challengeInfo.passWindow)
        {
            DisableVisuals();
            UpdateCanvasOnDistance = false;
            return;
        }
    }

    public void ConfigureEntryPointVisuals(ChallengeID challengeID)
    {
        challengeInfo = ManagerChallenges.Instance.GetChallenge(challengeID);
        entryPointBlock = new MaterialPropertyBlock();
        colorPropId = Shader.PropertyToID("_Color");
        ChallengeCompleted = challengeInfo.IsComplete();

        switch (challengeInfo.Type)
        {
            case ChallengeType.radar:
                challengeIcon.sprite = radarIcon;
                break;
            case ChallengeType.destruction:
                challengeIcon.sprite = destructionIcon;
                break;
            case ChallengeType.trial:
                challengeIcon.sprite = trialIcon;
                break;
            default:
                Debug.LogErrorFormat("No such entry point icon for challenge {0}", challengeID);
                break;
        }

        // Runs right away through TriggerMethod if a challenge can start now; otherwise it waits
        // until the GameStarted state.
        void ConfigureVisuals(ActionPhaseLogic logic)
        {
            if (!ChallengeCompleted)
            {
                notCompletedChallenge.gameObject.SetActive(true);
                entryPointBlock.SetColor(colorPropId, notCompletedColor);
            }
            else
            {
                notCompletedChallenge.gameObject.SetActive(false);
                entryPointBlock.SetColor(colorPropId, completedColor);
            }

            Assert.IsNotNull(logic.PlayerCar);
            // Removing the handler before adding it keeps a single UpdatePlayerCar subscription
            // when configuration repeats.
            logic.carInputManagerCB -= UpdatePlayerCar;
            logic.carInputManagerCB += UpdatePlayerCar;
            // Entering the entry point stops the distance updates but leaves the holder's active
            // state unchanged.
            entryPoint.OnInsideEntryPoint += () =>
            {
                UpdateCanvasOnDistance = false;
            };

            // A property block tints this renderer alone without editing its shared material.
            entryPointRenderer.SetPropertyBlock(entryPointBlock);
        }

        ActionPhaseLogic current = ActionPhaseLogic.activeInstance;
        if (current.CanStartChallenge())
            current.TriggerMethod(ConfigureVisuals);
        else
            current.WaitGameStateToTrigger(ActionPhaseLogic.GameState.GameStarted, ConfigureVisuals);
    }

    private void UpdatePlayerCar(AIM_CarInput carInput)
    {
        // A null carInput keeps the last known player transform, but the visuals are still
        // enabled.
        if (carInput != null)
            player = ((MonoBehaviour)carInput).transform;
        EnableVisuals();
    }

    private void EnableVisuals()
    {
        UpdateCanvasOnDistance = true;
        CanvasHolder.gameObject.SetActive(true);
    }

    private void DisableVisuals()
    {
        UpdateCanvasOnDistance = false;
        CanvasHolder.gameObject.SetActive(false);
    }
}
