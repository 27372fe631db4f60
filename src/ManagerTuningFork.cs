/*
 * Drives the Android Performance Tuner through one static tuner and a static record of the latest
 * loading state, scene and screen. Each UpdateAnnotation overload changes one field of that record
 * and resends all three; before Initialize creates the tuner, only the record changes. Initialize
 * starts the tuner once and subscribes to scene loads and screen shows so their names become enum
 * annotations. It leaves its callback for the next Update to run.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Google.Android.PerformanceTuner;

/// <summary>Common support for tuner annotations. Call UpdateAnnotation on load screen start, on entering scene and entering screen.</summary>
public class ManagerTuningFork : MonoBehaviour, IManagerable {
    static AndroidPerformanceTuner<FidelityParams, Annotation> tuner;
    static ManagerTuningFork instance;

    public bool CoppaDependency { get; set; }

    public bool initialized { get; set; }

    bool initializing = false;
    bool paused = false;
    bool pendingOnInitialize = false;
    Action onInitializeCallback = null;

    public class TunerState {
        public LoadingState loadingState;
        public GameScene scene;
        public GameScreen screen;
    }

    /// <summary>
    /// Kept between calls so one update leaves the other two fields intact; values set early are
    /// sent when Initialize calls SetAnnotation after starting the tuner.
    /// </summary>
    static TunerState lastState = new TunerState();

    static void SetAnnotation() {
        tuner?.SetCurrentAnnotation(new Annotation {
            LoadingState = lastState.loadingState,
            GameScene = lastState.scene,
            GameScreen = lastState.screen,
        });
    }

    public static void UpdateAnnotation(LoadingState loadingState) {
        lastState.loadingState = loadingState;
        SetAnnotation();
    }

    public static void UpdateAnnotation(GameScene scene) {
        lastState.scene = scene;
        SetAnnotation();
    }

    public static void UpdateAnnotation(GameScreen screen) {
        lastState.screen = screen;
        SetAnnotation();
    }

    public static void SetFidelityParameters(FidelityParams fidelityParams) {
        if (tuner != null) {
            tuner.SetFidelity(fidelityParams);
        }
    }

    // A scene or screen is annotated under its name (LV_02Game is Lv02Game, UIGarage is Uigarage).
    static void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode) {
        // Underscores are removed and case ignored; a name matching no GameScene value changes
        // nothing.
        if (Enum.TryParse(scene.name.Replace("_", ""), true, out GameScene gameScene))
            UpdateAnnotation(gameScene);
    }

    static void OnScreenShowed(NavScreen screen) {
        if (Enum.TryParse(screen.GetType().Name, true, out GameScreen gameScreen))
            UpdateAnnotation(gameScreen);
    }

    public bool CanInitialize() {
        return !paused;
    }

    public void Initialize(Action onInitialize = null) {
        // A second call before the next Update replaces the first callback, which then never runs.
        onInitializeCallback = onInitialize;
        pendingOnInitialize = true;
        // Repeat calls, even during setup, skip creating another tuner and only requeue the
        // callback.
        if (initialized || initializing) {
            FinishInitialize();
            return;
        }
        initializing = true;
        tuner = new AndroidPerformanceTuner<FidelityParams, Annotation>();
        tuner.Start();
        SetAnnotation();
        tuner.onReceiveUploadLog += (request) => {
            Debug.Log(request.name);
        };
        // Removing first keeps the handler from being attached twice.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        UINavigationManager.ScreenShowed -= OnScreenShowed;
        UINavigationManager.ScreenShowed += OnScreenShowed;
        FinishInitialize();
    }

    public void ApplicationPause() {
        paused = true;
    }

    public void ApplicationResume() {
        paused = false;
    }

    public void Restart() {
        Debug.Log("[Unity] ManagerTuningFork: Restart not supported");
    }

    /// <summary>
    /// Runs the callback on the first frame after Initialize, outside the Initialize call.
    /// </summary>
    void Update() {
        if (pendingOnInitialize) {
            pendingOnInitialize = false;
            if (onInitializeCallback != null) {
                onInitializeCallback();
            }
        }
    }

    void FinishInitialize() {
        Debug.Log("[Unity] ManagerTuningFork: " + (!initialized ? "Initialized" : "Already initialized"));
        initialized = true;
    }
}
