/*
 * Checks that the performance manager picks a quality profile from the device's memory and
 * processor and applies that profile's quality, render, shader and module settings. It also checks
 * that a chosen profile survives a restart, that slow frames lower the profile, and that the debug
 * panel and counters show what the manager reports. Boot writes the chosen SystemInfo values
 * before Managers.Instance starts the game, then waits for the player record, which can hold a
 * saved choice. Dispose restores the machine values so later tests see the original device.
 * Engine.Reset followed by another Boot acts as a fresh launch that reads what the earlier run
 * saved.
 */
using System.Collections.Generic;
using Google.Android.PerformanceTuner;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class PerformanceTests : EngineTest
    {
        /// <summary>
        /// Captured at construction, before any test writes SystemInfo, so Dispose can restore all
        /// three values.
        /// </summary>
        readonly (int, int, int) machine = (SystemInfo.systemMemorySize, SystemInfo.graphicsMemorySize, SystemInfo.processorFrequency);

        // Boots the game on a device of this memory (Mb) and processor (MHz), until the player record is read.
        static PerformanceManager Boot(int ram, int cpu)
        {
            // Written before Managers.Instance, so the values are already in place when the game
            // boots and picks its profile.
            SystemInfo.systemMemorySize = ram;
            SystemInfo.processorFrequency = cpu;
            Managers boot = Managers.Instance;
            RunUntil(() => boot.managerDAO.initialized);
            Engine.Step();
            return boot.performanceManager;
        }

        public override void Dispose()
        {
            (SystemInfo.systemMemorySize, SystemInfo.graphicsMemorySize, SystemInfo.processorFrequency) = machine;
            base.Dispose();
        }

        [Fact]
        public void TheStartAppliesTheProfileTheDeviceReaches()
        {
            // 8000 Mb and 2800 MHz reach High, at profile index 2. The asserts then read the
            // quality, render and shader values that High applies.
            PerformanceManager manager = Boot(8000, 2800);
            Assert.Equal(("High", 2), (manager.GetActualProfile().nameId, manager.GetActualProfileIndex()));
            Assert.Equal((4, 1.5f, ShadowQuality.All, 80f), (QualitySettings.antiAliasing, QualitySettings.lodBias, QualitySettings.shadows, QualitySettings.shadowDistance));
            Assert.Equal((false, 600, 0), (RenderSettings.fog, Shader.globalMaximumLOD, QualitySettings.masterTextureLimit));
            Assert.True(manager.GetModule<AimSequencerModule>().sequencesEnabled);

            Engine.Reset();
            // After a reset, 4000 Mb and 2000 MHz reach only Medium. Medium turns fog on and
            // halves High's antialiasing (4 to 2) and shadow distance (80 to 40).
            PerformanceManager medium = Boot(4000, 2000);
            Assert.Equal("Medium", medium.GetActualProfile().nameId);
            Assert.Equal((2, true, 40f), (QualitySettings.antiAliasing, RenderSettings.fog, QualitySettings.shadowDistance));
        }

        [Fact]
        public void AnUnknownDeviceGetsTheWeakestProfile()
        {
            // The camera and its post-process layer exist before Boot, so the profile applied at
            // start finds them. The test expects Low to switch the layer off.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            var postProcess = camera.AddComponent<UnityEngine.Rendering.PostProcessing.PostProcessLayer>();
            // Zero memory and zero frequency are expected to fall to the weakest profile, Low,
            // which also turns the sequencer module off.
            PerformanceManager manager = Boot(0, 0);
            Assert.Equal(("Low", false), (manager.GetActualProfile().nameId, postProcess.enabled));
            Assert.Equal((0, ShadowQuality.Disable, 300), (QualitySettings.antiAliasing, QualitySettings.shadows, Shader.globalMaximumLOD));
            Assert.False(manager.GetModule<AimSequencerModule>().sequencesEnabled);
        }

        [Fact]
        public void AChosenProfileSurvivesARestart()
        {
            PerformanceManager manager = Boot(8000, 2800);
            GameObject settings = new GameObject("UISettings", typeof(Canvas));
            settings.SetActive(false);
            // SetGraphics(0) picks the first profile, Low. The settings object is inactive, so
            // Unity runs none of its Awake or Start code.
            settings.AddComponent<UISettings>().SetGraphics(0);
            // 70 s of play pass before the check, and the Manual choice is still in place
            // afterwards.
            Engine.RunFor(70f);
            Assert.Equal(("Low", PerfomanceMode.Manual), (manager.GetActualProfile().nameId, manager.GetState()));
            Engine.Reset();
            // The restart reads the saved choice, so a device that would reach High boots on Low
            // in Manual mode.
            manager = Boot(8000, 2800);
            Assert.Equal(("Low", PerfomanceMode.Manual), (manager.GetActualProfile().nameId, manager.GetState()));
            Assert.Equal(0, QualitySettings.antiAliasing);
        }

        [Fact]
        public void TheTunerAnnotatesTheSceneThatLoadsAndTheMessageReadsBack()
        {
            Managers boot = Managers.Instance;
            // Waits for the tuning manager, then collects every log message, so the scene load can
            // be checked for its annotation line.
            RunUntil(() => boot.managerTuningFork.initialized);
            var log = new List<string>();
            Application.logMessageReceived += (message, stack, type) => log.Add(message);
            SceneManager.LoadScene(nameof(Scenes.LV_02Game));
            Engine.Step();
            Assert.Contains(log, line => line.StartsWith("PerformanceTuner: annotation") && line.Contains("GameScene_Lv02Game"));

            // Round-trips an annotation and fidelity parameters through the protobuf wire format.
            // Message equality compares field values, so the parsed copy must equal the message
            // that was written.
            var annotation = new Annotation { LoadingState = LoadingState.Loading, GameScene = GameScene.La02Scenecity, GameScreen = GameScreen.Uigarage };
            Assert.Equal(annotation, Annotation.Parser.ParseFrom(annotation.ToByteArray()));
            var fidelity = new FidelityParams { Level = 3 };
            Assert.Equal(fidelity, FidelityParams.Parser.ParseFrom(fidelity.Clone().ToByteArray()));
        }
    

        /// <summary>
        /// Adds the component to a new GameObject named after its type and parents it. The debug
        /// panels get the text fields and containers they need this way.
        /// </summary>
        static T Child<T>(Transform parent) where T : Component
        {
            var child = new GameObject(typeof(T).Name).AddComponent<T>();
            child.transform.SetParent(parent);
            return child;
        }

        [Fact]
        public void TheDebugPanelForcesAProfileAndGoesBackToAutomatic()
        {
            PerformanceManager manager = Boot(8000, 2800);
            var prefab = new GameObject("ProfileButton").AddComponent<PerformanceProfileButtonDebug>();
            prefab.profileButton = prefab.gameObject.AddComponent<Button>();
            prefab.background = prefab.gameObject.AddComponent<Image>();
            prefab.profileName = Child<Text>(prefab.transform);
            var panel = new GameObject("PerformanceProfileDebug");
            // The panel stays inactive until every field is wired, so its start-up code finds them
            // filled.
            panel.SetActive(false);
            var hud = panel.AddComponent<PerformanceProfileDebug>();
            hud.profileButtonPrefab = prefab;
            (hud.currentProfile, hud.currentFPS, hud.currentTotalFPS) = (Child<Text>(panel.transform), Child<Text>(panel.transform), Child<Text>(panel.transform));
            Transform container = Child<VerticalLayoutGroup>(panel.transform).transform;
            panel.SetActive(true);
            Engine.Step();
            PerformanceProfileButtonDebug[] buttons = container.GetComponentsInChildren<PerformanceProfileButtonDebug>();
            // Activating the panel builds one button per profile plus Auto, in the order Low,
            // Medium, High, Auto, and the header shows the profile in use.
            Assert.Equal(new[] { "Low", "Medium", "High", "Auto" }, System.Array.ConvertAll(buttons, b => b.profileName.text));
            Assert.Equal("High", hud.currentProfile.text);

            // Clicking the first button forces Low in Manual mode and updates the header. The
            // buttons are looked up again afterwards and still number four.
            buttons[0].profileButton.onClick.Invoke();
            Engine.Step();
            Assert.Equal(("Low", PerfomanceMode.Manual, 0, "Low"), (manager.GetActualProfile().nameId, manager.GetState(), QualitySettings.antiAliasing, hud.currentProfile.text));
            buttons = container.GetComponentsInChildren<PerformanceProfileButtonDebug>();
            Assert.Equal(4, buttons.Length);

            // Auto returns the manager to Automatic mode and stores -1 as the graphic quality
            // setting in the player record.
            buttons[3].profileButton.onClick.Invoke();
            Assert.Equal((PerfomanceMode.Automatic, -1f), (manager.GetState(), Managers.Instance.managerDAO.PlayerInfo.GraphicQualitySetting));
            // After 100 plain steps, the total FPS text reads 60.
            for (int frame = 0; frame < 100; frame++)
                Engine.Step();
            Assert.Equal("60", hud.currentTotalFPS.text);
        }
    

        [Fact]
        public void BelowItsFrameRateTheProfileIsLoweredAndTheLongestHeldIsFinal()
        {
            PerformanceManager manager = Boot(8000, 2800);
            // Steps at 26 fps for at most 26 * 70 = 1820 frames (70 s), stopping early once the
            // state is Automatic_Final.
            for (int frame = 0; frame < 26 * 70 && manager.GetState() != PerfomanceMode.Automatic_Final; frame++)
                Engine.Step(1f / 26f);
            // Held below its frame rate, High is lowered, and Medium ends up as the final profile
            // with antialiasing 2.
            Assert.Equal(("Medium", PerfomanceMode.Automatic_Final), (manager.GetActualProfile().nameId, manager.GetState()));
            Assert.Equal(2, QualitySettings.antiAliasing);
        }

        [Fact]
        public void TheCountersShowTheFrameRateAndTheMemory()
        {
            Boot(8000, 2800);
            var drawer = new GameObject("FPS").AddComponent<FPSDrawer>();
            (drawer.lbCurrentFPS, drawer.lbAverageFPS, drawer.lbAverageButton) = (Child<Text>(drawer.transform), Child<Text>(drawer.transform), Child<Text>(drawer.transform));
            // 30 frames of 1/40 s make the current counter read 40.
            for (int frame = 0; frame < 30; frame++)
                Engine.Step(1f / 40f);
            Assert.Equal("40", drawer.lbCurrentFPS.text);
            // AverageClick starts averaging. 30 frames at 1/25 s average to 25, and the button
            // then offers Stop.
            drawer.AverageClick();
            for (int frame = 0; frame < 30; frame++)
                Engine.Step(1f / 25f);
            Assert.Equal(("25", "Stop"), (drawer.lbAverageFPS.text, drawer.lbAverageButton.text));

            var debug = new GameObject("DebugMemory");
            // The memory object stays inactive until its UI fields are set.
            debug.SetActive(false);
            var memory = debug.AddComponent<DebugMemory>();
            memory.mainButton = new GameObject("MemoryButton");
            var ui = memory.ui = Child<UI_DebugMemory>(debug.transform);
            ui.mainPanel = ui.gameObject.AddComponent<RectTransform>();
            ui.aditionalPanel = new GameObject("Additional");
            (ui.txtAvailableMem, ui.txtReservedMem, ui.txtAllocatedMem, ui.txtDeviceMem, ui.txtLowMemoryThreshold) = (Child<TMPro.TextMeshProUGUI>(ui.transform),
                Child<TMPro.TextMeshProUGUI>(ui.transform), Child<TMPro.TextMeshProUGUI>(ui.transform), Child<TMPro.TextMeshProUGUI>(ui.transform), Child<TMPro.TextMeshProUGUI>(ui.transform));
            debug.SetActive(true);
            Engine.Step();
            // Showing the memory panel hides the main button. The device line prints the 8000 Mb
            // that Boot wrote to SystemInfo.
            Managers.Instance.performanceManager.ShowDebugMemory();
            Assert.Equal((true, false), (ui.gameObject.activeSelf, memory.mainButton.activeSelf));
            Assert.Equal("<b>Device</b> 8000 Mb", ui.txtDeviceMem.text);
            // Reserved and allocated memory must be positive whole numbers of Mb with no leading
            // zero.
            Assert.Matches(@"^<b>Reserved</b> [1-9]\d* Mb", ui.txtReservedMem.text);
            Assert.Matches(@"^<b>Allocated</b> [1-9]\d* Mb", ui.txtAllocatedMem.text);
            // Pressed_Close reverses the show: the panel hides and the main button returns.
            ui.Pressed_Close();
            Assert.Equal((false, true), (ui.gameObject.activeSelf, memory.mainButton.activeSelf));
        }
    }
}
