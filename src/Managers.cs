using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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
    public ManagerSocial managerSocial;
    public ManagerAnalytics managerAnalytics;
    public InAppsManager inAppsManager;
    public ManagerAds managerAds;
    public ManagerPopups managerPopups;
    public ManagerResourcesRemoteConfig managerResourcesRemoteConfig;
    public ManagerCarInfo managerCarInfo;
    public ManagerBlueprint managerBlueprint;
    public ManagerBundlesData managerBundlesData;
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
        get { return GetComponentsInChildren<IManagerable>(true).All(manager => manager.initialized); }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        crashlyticsInit = Hold(new GameObject(nameof(CrashlyticsInit)).AddComponent<CrashlyticsInit>());
        timeManager = Hold(new GameObject(nameof(TimeManagerImpl)).AddComponent<TimeManagerImpl>());
        timeManager.internetTimeUtiliy = timeManager.GetComponent<InternetTimeUtility>();
        stateAppManager = Hold(StateAppManager.Instance);
        sequenceManager = Hold(new GameObject(nameof(AIMSequenceManagerImpl)).AddComponent<AIMSequenceManagerImpl>());
        // The table is the scene's value of the manager, given before its Awake loads it.
        var localization = new GameObject(nameof(LocalizationManagerImpl));
        localization.SetActive(false);
        localizationManager = Hold(localization.AddComponent<LocalizationManagerImpl>());
        localizationManager.localizationTxt = Resources.Load<TextAsset>("Localization");
        localization.SetActive(true);
        managerDAO = Hold(ManagerDAO.Instance);
        managerSocial = Hold(ManagerSocial.Instance);
        managerSocial.Init();
        managerAnalytics = Hold(ManagerAnalytics.Instance);
        inAppsManager = Hold(InAppsManager.Instance);
        managerAds = Hold(ManagerAds.Instance);
        managerPopups = Hold(ManagerPopups.Instance);
        managerResourcesRemoteConfig = Hold(ManagerResourcesRemoteConfig.Instance);
        managerCarInfo = Hold(SceneValues(ManagerCarInfo.Instance));
        managerBlueprint = Hold(SceneValues(ManagerBlueprint.Instance));
        managerBundlesData = Hold(SceneValues(ManagerBundlesData.Instance));
    }

    /// <summary>
    /// Gives a manager the values its scene holds for it (Resources/&lt;its type&gt;.json).
    /// </summary>
    static T SceneValues<T>(T manager) where T : Component
    {
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>(typeof(T).Name).text, manager);
        return manager;
    }

    T Hold<T>(T manager) where T : Component
    {
        manager.transform.SetParent(transform);
        return manager;
    }

    void Update()
    {
        foreach (IManagerable manager in GetComponentsInChildren<IManagerable>(true))
        {
            if (manager.initialized || initializing.Contains(manager) || !manager.CanInitialize())
                continue;
            initializing.Add(manager);
            Debug.Log("Managers: initializing " + manager.GetType().Name);
            manager.Initialize(() =>
            {
                manager.initialized = true;
                Debug.Log("Managers: " + manager.GetType().Name + " initialized");
            });
        }
        if (!loadComplete && IsInitialized)
        {
            loadComplete = true;
            OnLoadComplete?.Invoke();
        }
    }

    void OnApplicationPause(bool paused)
    {
        foreach (IManagerable manager in GetComponentsInChildren<IManagerable>(true))
        {
            if (paused)
                manager.ApplicationPause();
            else
                manager.ApplicationResume();
        }
    }
}
