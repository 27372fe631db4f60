/*
 * Creates or adopts every manager at startup and then drives their initialization every frame.
 * Awake parents each one under this persistent object through Hold and fills fields from Resources
 * assets. An object is kept inactive while it is filled when its component's Awake needs those
 * values. Update starts each child that says it can initialize, at most once, and raises
 * OnLoadComplete on the first frame all report done. Lookups go through GetComponentsInChildren,
 * so a manager only takes part while it stays a child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Audio.ManagerAudio;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// The game's bootstrap, created with the first scene: holds the managers (IManagerable) as its children,
/// under the field names their callers use, initializes each one once it says it can, and forwards
/// pause and resume to them.
/// </summary>
public class Managers : Singleton<Managers>
{
    public CrashlyticsInit crashlyticsInit;
    public TimeManagerImpl timeManager;
    public StateAppManager stateAppManager;
    public AIMSequenceManagerImpl sequenceManager;
    public LocalizationManagerImpl localizationManager;
    public ManagerDAO managerDAO;
    public ManagerAudio managerAudio;
    public ManagerSocial managerSocial;
    public CloudManager cloudManager;
    public ManagerAnalytics managerAnalytics;
    public InAppsManager inAppsManager;
    public ManagerAds managerAds;
    public ManagerPopups managerPopups;
    public ManagerResourcesRemoteConfig managerResourcesRemoteConfig;
    public ManagerCarInfo managerCarInfo;
    public ManagerBlueprint managerBlueprint;
    public ManagerBundlesData managerBundlesData;
    public PerformanceManager performanceManager;
    public ManagerTuningFork managerTuningFork;
    public ManagerRewards managerRewards;
    public ManagerSeries managerSeries;
    public ManagerDebug managerDebug;
    public Customization.ManagerCustomization managerCustomization;
    /// <summary>
    /// Entries are never removed. Every manager started stays here, so none is started twice, even
    /// before it reports done.
    /// </summary>
    readonly HashSet<IManagerable> initializing = new HashSet<IManagerable>();
    bool loadComplete;

    /// <summary>
    /// Raised once, on the frame every manager has initialized (the game has loaded).
    /// </summary>
    public static Action OnLoadComplete;

    /// <summary>
    /// True once every manager has initialized.
    /// </summary>
    public bool IsInitialized
    {
        // Inactive children count too. With no children, All returns true.
        get { return GetComponentsInChildren<IManagerable>(true).All(manager => manager.initialized); }
    }

    void Awake()
    {
        // The managers are parented here, so keeping this object across scene loads keeps them as
        // well.
        DontDestroyOnLoad(gameObject);
        crashlyticsInit = Hold(new GameObject(nameof(CrashlyticsInit)).AddComponent<CrashlyticsInit>());
        timeManager = Hold(new GameObject(nameof(TimeManagerImpl)).AddComponent<TimeManagerImpl>());
        // Taken from the time manager's own object; the field is null if no such component is
        // there.
        timeManager.internetTimeUtiliy = timeManager.GetComponent<InternetTimeUtility>();
        stateAppManager = Hold(StateAppManager.Instance);
        sequenceManager = Hold(new GameObject(nameof(AIMSequenceManagerImpl)).AddComponent<AIMSequenceManagerImpl>());
        // The table is the scene's value of the manager, given before its Awake loads it.
        var localization = new GameObject(nameof(LocalizationManagerImpl));
        // AddComponent on an inactive object doesn't run Awake, so the component waits for
        // SetActive(true), after the table is set.
        localization.SetActive(false);
        localizationManager = Hold(localization.AddComponent<LocalizationManagerImpl>());
        localizationManager.localizationTxt = Resources.Load<TextAsset>("Localization");
        localization.SetActive(true);
        managerDAO = Hold(ManagerDAO.Instance);
        managerAudio = Hold(AudioScene());
        managerSocial = Hold(ManagerSocial.Instance);
        // Init runs here at creation, separately from the per-frame initialization in Update.
        managerSocial.Init();
        cloudManager = Hold(CloudManager.Instance);
        cloudManager.Init();
        managerAnalytics = Hold(ManagerAnalytics.Instance);
        inAppsManager = Hold(InAppsManager.Instance);
        // Fields absent from the JSON keep their current values, since FromJsonOverwrite only sets
        // what it finds.
        managerAds = Hold(SceneValues(ManagerAds.Instance));
        managerPopups = Hold(ManagerPopups.Instance);
        managerResourcesRemoteConfig = Hold(SceneValues(ManagerResourcesRemoteConfig.Instance));
        // The asset is found by type name, so the component reads Resources/FirebaseRemoteConfig.
        managerResourcesRemoteConfig.firebaseRemoteConfig = SceneValues(managerResourcesRemoteConfig.gameObject.AddComponent<FirebaseRemoteConfig>());
        managerCarInfo = Hold(SceneValues(ManagerCarInfo.Instance));
        managerBlueprint = Hold(SceneValues(ManagerBlueprint.Instance));
        managerBundlesData = Hold(SceneValues(ManagerBundlesData.Instance));
        // The performance manager's scene values and table are given before its Awake; its object also measures the frame rate.
        var performance = new GameObject(nameof(PerformanceManager));
        performance.SetActive(false);
        performanceManager = Hold(SceneValues(performance.AddComponent<PerformanceManager>()));
        performanceManager.performanceTable = PerformanceTableAsset();
        // Added while the object is inactive, so its Awake also waits for the activation below.
        performance.AddComponent<FPSMeasurement>();
        performance.SetActive(true);
        managerTuningFork = Hold(new GameObject(nameof(ManagerTuningFork)).AddComponent<ManagerTuningFork>());
        managerRewards = Hold(ManagerRewards.Instance);
        managerSeries = Hold(SceneValues(ManagerSeries.Instance));
        managerDebug = Hold(ManagerDebug.Instance);
        managerDebug.so = Resources.Load<BuildCreatorProperties>(nameof(BuildCreatorProperties));
        managerCustomization = Hold(Customization.ManagerCustomization.Instance);
    }

    /// <summary>
    /// Gives a manager the values its scene holds for it (Resources/&lt;its type&gt;.json).
    /// </summary>
    static T SceneValues<T>(T manager) where T : Component
    {
        // The asset name comes from the static type T. Example: ManagerAds.Instance reads
        // Resources/ManagerAds.
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>(typeof(T).Name).text, manager);
        return manager;
    }

    /// <summary>
    /// The audio manager as its scene holds it: its values and its controllers' rows from Resources/ManagerAudio.json,
    /// a blank clip per row, a controller per kind of sound as its child and a group per kind in its mixer; a source
    /// of its own for the challenge-state sounds and for each objective-state row.
    /// </summary>
    static ManagerAudio AudioScene()
    {
        string scene = Resources.Load<TextAsset>(nameof(ManagerAudio)).text;
        ManagerAudio manager = new GameObject(nameof(ManagerAudio)).AddComponent<ManagerAudio>();
        // The same JSON is read twice: over the manager's own fields, then into AudioRows for the
        // controller arrays.
        JsonUtility.FromJsonOverwrite(scene, manager);
        AudioRows rows = JsonUtility.FromJson<AudioRows>(scene);
        AudioMixer mixer = manager.masterAudioMixer = Resources.Load<AudioMixer>("MasterAudioMixer");
        // Each path must exist in the mixer; [0] takes the first matching group.
        manager.audioMixerGroupMusic = mixer.FindMatchingGroups("Master/Music")[0];
        manager.audioMixerGroupCarFx = mixer.FindMatchingGroups("Master/CarFx")[0];
        manager.audioMixerGroupUIFx = mixer.FindMatchingGroups("Master/UIFx")[0];
        manager.audioMixerGroupGameFx = mixer.FindMatchingGroups("Master/GameFx")[0];
        manager.audioMixerGroupAmbientFx = mixer.FindMatchingGroups("Master/AmbientFx")[0];
        foreach (Ambient_Data row in rows.ambient) row.soundsArray = BlankClips(row.ambient_Zone);
        foreach (Music_Data row in rows.music) row.soundsArray = BlankClips(row.music_Zone);
        foreach (UI_SOUND row in rows.ui) row.soundsArray = BlankClips(row.sound_Type);
        foreach (GameplayFX_SOUND row in rows.gameplayFX)
        {
            row.soundsArray = BlankClips(row.sound_Type);
            // Gameplay rows are also routed to the GameFx mixer group.
            row.mixerGroup = manager.audioMixerGroupGameFx;
        }
        // Player rows hold a single clip, taken from the one-element array.
        foreach (PLAYER_SOUND row in rows.playerFX) row.clip = BlankClips(row.sound_Type)[0];
        (manager.ambient_AudioControllerManager = Child<Ambient_AudioController>(manager)).ambientZoneArray = rows.ambient;
        (manager.gameplayFX_AudioControllerManager = Child<GameplayFX_AudioController>(manager)).soundsArray = rows.gameplayFX;
        (manager.music_AudioControllerManager = Child<Music_AudioController>(manager)).musicZoneArray = rows.music;
        (manager.playerFX_AudioControllerManager = Child<PlayerFX_AudioController>(manager)).soundsArray = rows.playerFX;
        (manager.ui_AudioControllerManager = Child<UI_AudioController>(manager)).soundsArray = rows.ui;
        // The challenge-state sounds share one child source.
        manager.challengeStateFXSource = Child<AudioSource>(manager);
        // These rows get new empty AudioClip objects, not loaded assets.
        foreach (ManagerAudio.ChallengeStateFXClip row in manager.challengeStateFXClips) row.clip = new AudioClip();
        foreach (ManagerAudio.ObjectiveStateFXClip row in manager.objectiveStateFXClips)
        {
            row.clipSet = new[] { new AudioClip() };
            // Each objective row gets its own child source.
            row.source = new[] { Child<AudioSource>(manager) };
        }
        return manager;
    }

    /// <summary>
    /// The performance table asset (Resources/PerformanceTable.json): each profile's modules are module assets of
    /// the type each entry names, with the values it gives.
    /// </summary>
    static PerformanceTable PerformanceTableAsset()
    {
        // JSON profiles are matched to the asset's profiles by position: profile i fills
        // table.profiles[i]. The JSON must not list more profiles than the asset has.
        PerformanceTable table = Resources.Load<PerformanceTable>(nameof(PerformanceTable));
        using (JsonDocument asset = JsonDocument.Parse(Resources.Load<TextAsset>(nameof(PerformanceTable)).text))
        {
            int i = 0;
            foreach (JsonElement profile in asset.RootElement.GetProperty("profiles").EnumerateArray())
                table.profiles[i++].modules = profile.GetProperty("modules").EnumerateArray().Select(entry =>
                {
                    // Type.GetType must resolve the stored name, for example an assembly-qualified
                    // name. The instance is then filled from that entry's full JSON.
                    var module = (ProfileModule)ScriptableObject.CreateInstance(Type.GetType(entry.GetProperty("type").GetString()));
                    JsonUtility.FromJsonOverwrite(entry.GetRawText(), module);
                    return module;
                }).ToList();
        }
        return table;
    }

    /// <summary>
    /// The controller arrays of ManagerAudio.json, filled by field name.
    /// </summary>
    [Serializable]
    class AudioRows
    {
        public Ambient_Data[] ambient;
        public GameplayFX_SOUND[] gameplayFX;
        public Music_Data[] music;
        public PLAYER_SOUND[] playerFX;
        public UI_SOUND[] ui;
    }

    static AudioClip[] BlankClips(Enum row)
    {
        // The clip is loaded from Resources/Audio/, named after the enum value's name.
        return new[] { Resources.Load<AudioClip>("Audio/" + row) };
    }

    static T Child<T>(Component parent) where T : Component
    {
        // A new object named after the component type, parented under the given component.
        T child = new GameObject(typeof(T).Name).AddComponent<T>();
        child.transform.SetParent(parent.transform);
        return child;
    }

    T Hold<T>(T manager) where T : Component
    {
        // Reparenting puts the manager among the children that IsInitialized, Update and
        // OnApplicationPause scan.
        manager.transform.SetParent(transform);
        return manager;
    }

    void Update()
    {
        // The children are collected again every frame, so managers added later are picked up too.
        IManagerable[] managers = GetComponentsInChildren<IManagerable>(true);
        foreach (IManagerable manager in managers)
        {
            // Skips managers that are done, already started, or not ready yet. A not-ready manager
            // is asked again next frame.
            if (manager.initialized || initializing.Contains(manager) || !manager.CanInitialize())
                continue;
            initializing.Add(manager);
            Debug.Log("Managers: initializing " + manager.GetType().Name);
            // Completion may come later. The callback only sets the flag, which a later Update's
            // check notices.
            manager.Initialize(() =>
            {
                manager.initialized = true;
                Debug.Log("Managers: " + manager.GetType().Name + " initialized");
            });
        }
        // Checked every frame until true, then never again. If some manager never completes,
        // OnLoadComplete never fires.
        if (!loadComplete && managers.All(manager => manager.initialized))
        {
            loadComplete = true;
            OnLoadComplete?.Invoke();
        }
    }

    void OnApplicationPause(bool paused)
    {
        // Every child gets the call, including inactive or uninitialized ones.
        foreach (IManagerable manager in GetComponentsInChildren<IManagerable>(true))
        {
            if (paused)
                manager.ApplicationPause();
            else
                manager.ApplicationResume();
        }
    }
}
