/*
 * Drives the menu screens as their scenes would hold them. Each test builds its canvas, screens
 * and widgets by hand, adds UINavigationManager after the screens, and then steps the engine to
 * check navigation, saved progress and what the screens show. Screen, Child, Set and Widgets build
 * that hierarchy; Widgets only fills public Unity object fields that are still null, so anything
 * set by hand before it is kept. Tests that check saved data call NextStart and build the scene
 * again, reading back what the previous run wrote. Screens open and close over several frames, so
 * checks wait through RunUntil or a fixed number of frames.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class MenuTests : EngineTest
    {
        // The menu canvas as its scene holds it: the navigation canvas with its screens, each with
        // its own canvas and raycaster; the manager comes last, as it gathers its screens on Awake.
        GameObject canvas;

        /// <summary>
        /// A fresh navigation canvas for each test. Screens are parented to it, and the navigation
        /// manager is added to it last.
        /// </summary>
        public MenuTests() { canvas = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup)); }

        T Screen<T>() where T : NavScreen
        {
            // Each screen gets its own Canvas and GraphicRaycaster, the same way the screens sit
            // under the navigation canvas in the scene.
            GameObject go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(canvas.transform);
            return go.AddComponent<T>();
        }

        static T Child<T>(Component parent, string name) where T : Component
        {
            T child = new GameObject(name).AddComponent<T>();
            child.transform.SetParent(parent.transform);
            return child;
        }

        /// <summary>
        /// Reflection with NonPublic included, so fields that the screen does not expose publicly
        /// can still be set.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
        }

        // Gives each of the screen's unset public widgets an object of its own, as its scene would.
        static T Widgets<T>(T screen) where T : Component
        {
            // Object here resolves to UnityEngine.Object. Its overloaded == also treats destroyed
            // objects as null. GameObject fields get a loose object; component fields get a child
            // holding a component of the field's type.
            foreach (var field in typeof(T).GetFields())
                if (typeof(Object).IsAssignableFrom(field.FieldType) && field.GetValue(screen) as Object == null)
                    field.SetValue(screen, field.FieldType == typeof(GameObject) ? new GameObject(field.Name) : (object)Child<Component>(screen, field.Name, field.FieldType));
            return screen;
        }

        /// <summary>
        /// Adds a component whose type is known only at run time, which the reflected field types
        /// need. Widgets calls this overload with Component as T.
        /// </summary>
        static Component Child<T>(Component parent, string name, System.Type type) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.AddComponent(type);
        }

        UIMainMenu MainMenu()
        {
            UIMainMenu menu = Screen<UIMainMenu>();
            // The three fields the main menu reads for the free-mode lock and its unlock distance.
            menu.freeModeLocked = new GameObject("locked");
            menu.freeModeUnlocked = new GameObject("unlocked");
            menu.lbDistanceUnlock = Child<TextMeshProUGUI>(menu, "lbDistanceUnlock");
            return menu;
        }

        UIGameMode GameModes()
        {
            UIGameMode modes = Screen<UIGameMode>();
            // These count labels are set through Set, which also reaches non-public fields.
            foreach (string label in new[] { "carCollectionCountText", "challengesCountText", "blueprintsCountText" })
                Set(modes, label, Child<TextMeshProUGUI>(modes, label));
            var buttons = new List<UIGameModeButton>();
            // Buttons are created Free first and Traffic second; the test later finds them in the
            // reverse order.
            foreach (GameMode mode in new[] { GameMode.Free, GameMode.Traffic })
            {
                UIGameModeButton button = Child<UIGameModeButton>(modes, mode.ToString());
                button.gameMode = mode;
                button.lockRoot = new GameObject("lock");
                button.progressLabel = Child<TextMeshProUGUI>(button, "progress");
                button.button = button.gameObject.AddComponent<Image>();
                button.gameObject.AddComponent<Button>();
                // A material without a shader, used only to check that the screen puts it on the
                // button image.
                button.material = new Material((Shader)null);
                buttons.Add(button);
            }
            Set(modes, "gameModeButtons", buttons.ToArray());
            return modes;
        }

        // The game boots, the main menu opens first, and its game-modes button opens the mode screen
        // with the collection counts and the modes locked until their metres are driven.
        [Fact]
        public void BootOpensTheMainMenuAndItsGameModes()
        {
            Managers boot = Managers.Instance;
            UIMainMenu menu = MainMenu();
            UIGameMode modes = GameModes();
            UILevelSelection levels = Screen<UILevelSelection>();
            levels.levelLayout = Child<RectTransform>(levels, "layout");
            levels.levelItemPrefab = new GameObject("level").AddComponent<Button>();
            Child<TextMeshProUGUI>(levels.levelItemPrefab, "label");
            UINavigationManager nav = canvas.AddComponent<UINavigationManager>();
            // Maps the traffic selection screen ID to the level screen so that the traffic button
            // has somewhere to navigate.
            Navigation.instance.screens.Add(new Navigation.ScreenEntry { screenID = ScreenID.TrafficSelectionMenu, panel = levels });
            // This object opens the first screen; the wait below ends once the main menu is
            // current.
            new GameObject("ShowInitialPanels").AddComponent<ShowInitialPanels>();
            RunUntil(() => nav.GetCurrentScreen() == menu);
            Assert.Same(menu, nav.GetCurrentScreen());
            // The static counter starts from zero, because NextStart clears UIMainMenu's statics.
            Assert.Equal(1, UIMainMenu.numMainMenuOpened);
            Assert.True(menu.freeModeLocked.activeSelf);
            Assert.False(menu.freeModeUnlocked.activeSelf);
            // A new player has free mode locked, and the label shows the 5000 m it needs.
            Assert.Equal("5000m", menu.lbDistanceUnlock.text);

            // 1200 of the 5000 metres, so free mode stays locked and its progress label reads
            // 1200/5000.
            ManagerDAO.Instance.PlayerInfo.totalMetersDriven = 1200;
            menu.GoToGameModes();
            Engine.RunFrames(3);
            Assert.Same(modes, nav.GetCurrentScreen());
            // The buttons stand in the table's order: traffic first, free last.
            UIGameModeButton traffic = modes.GetComponentsInChildren<UIGameModeButton>()[0];
            // Hierarchy order now has Traffic before Free, the reverse of the creation order, so
            // the screen has moved them.
            UIGameModeButton free = modes.GetComponentsInChildren<UIGameModeButton>()[1];
            Assert.Equal((GameMode.Traffic, GameMode.Free), (traffic.gameMode, free.gameMode));
            Assert.True(free.lockRoot.activeSelf);
            Assert.Equal("1200/5000", free.progressLabel.text);
            Assert.Same(free.material, free.button.material);
            Assert.False(traffic.lockRoot.activeSelf);
            Assert.Equal("0/" + ManagerBlueprint.Instance.GetTotalBlueprintsAmount(), modes.transform.Find("blueprintsCountText").GetComponent<TextMeshProUGUI>().text);
            // A new player has done none of the table's four challenges.
            Assert.Equal("0/4", modes.transform.Find("challengesCountText").GetComponent<TextMeshProUGUI>().text);

            // The locked free mode's button goes nowhere; traffic's opens its level select, whose map enters the drive.
            free.GetComponent<Button>().onClick.Invoke();
            // Free is clicked first; the check that follows shows that only the traffic click
            // changed the screen.
            traffic.GetComponent<Button>().onClick.Invoke();
            Engine.RunFrames(3);
            Assert.Same(levels, nav.GetCurrentScreen());
            // Each level item is built from the prefab, with its name written into the prefab's
            // text child.
            Assert.Equal("Forest", levels.levelLayout.GetChild(0).GetComponentInChildren<TextMeshProUGUI>().text);
            levels.levelLayout.GetChild(0).GetComponent<Button>().onClick.Invoke();
            // Checked right after the click with no frame in between, so the game scene is already
            // the active scene.
            Assert.Equal(Scenes.LV_02Game.ToString(), UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
        // The menu scene after the boot: the main logic reads the player record and, a day of the
        // calendar being ready, opens the daily reward notice, whose OK opens the daily reward pop-up.
        [Fact]
        public void MainLogicShowsTheDailyRewardNoticeOnceTheGameHasLoaded()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            GameObject go = new GameObject("WallOfTextScreen", typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(canvas.transform);
            WallOfTextScreen notice = go.AddComponent<WallOfTextScreen>();
            notice.lbTitle = Child<TextMeshProUGUI>(notice, "lbTitle");
            notice.lbMessage = Child<TextMeshProUGUI>(notice, "lbMessage");
            // Reuses the rewards tests' builder for the daily pop-up; its second output is not
            // needed here.
            UIDailyReward daily = RewardsTests.DailyPopUp(out _);
            daily.transform.SetParent(canvas.transform);
            canvas.AddComponent<UINavigationManager>();
            // The first-run flag stays set while the notice is pending, and is cleared only once a
            // start finds no reward waiting.
            UIMainMenu.isFirstTimeApp = true;
            new GameObject("UIMainLogic").AddComponent<UIMainLogic>();
            RunUntil(() => notice.IsShowed());
            Assert.Equal("Your Daily Reward is Ready to Claim!Actived", notice.lbTitle.text);
            Assert.True(UIMainMenu.isFirstTimeApp);
            // The daily pop-up stays closed until the notice's OK is pressed.
            Assert.False(daily.IsShowed());

            notice.OkButton();
            RunUntil(() => daily.IsShowed());
            Assert.True(daily.IsShowed());
            Assert.False(notice.IsShowed());

            // With the day claimed, the next start shows no notice and marks the first run as seen.
            ManagerRewards.Instance.claimDailyReward(0, false);
            // Closing the pop-up after the claim leaves nothing to claim for the second main logic
            // below.
            daily.ClosePopup();
            RunUntil(() => !daily.IsShowed());
            // A second main logic runs the start-up check again without a restart; with the day
            // claimed it shows no notice.
            new GameObject("UIMainLogic").AddComponent<UIMainLogic>();
            Engine.RunFrames(3);
            Assert.False(notice.IsShowed());
            Assert.False(UIMainMenu.isFirstTimeApp);
        }

        // The unlock-progress toast shows a car's progress and closes by itself; a car at 100%
        // is congratulated and the toast stays until it is closed, then stands as it was.
        [Fact]
        public void UnlockProgressToastClosesByItselfUnlessTheCarIsUnlocked()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            GameObject go = new GameObject("UIUnlockProgressToast", typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(canvas.transform);
            // Kept inactive while the toast is added and wired, so its Awake and OnEnable only run
            // once every field is set.
            go.SetActive(false);
#pragma warning disable CS0618
            // The warning suppressed here, CS0618, is the one C# gives for members marked
            // obsolete.
            UIUnlockProgressToast toast = go.AddComponent<UIUnlockProgressToast>();
#pragma warning restore CS0618
            toast.inSequence = Child<AimSequence>(toast, "in");
            toast.unlockCompleteSequence = Child<AimSequence>(toast, "complete");
            toast.contents = new[] { Child<RectTransform>(toast, "panel") };
            // A known start position, checked at the end to show the toast puts its panel back
            // after closing.
            toast.contents[0].anchoredPosition = new Vector2(0f, 100f);
            toast.spRadialFill = Child<Image>(toast, "fill");
            toast.spCarThumbnail = Child<RawImage>(toast, "thumbnail");
            toast.lblTitleProgress = Child<CanvasGroup>(toast, "progress");
            toast.lblTitleCongrats = Child<CanvasGroup>(toast, "congrats");
            // Two seconds to close; the 2.5 seconds run below outlast it.
            toast.timeToClose = 2f;
            go.SetActive(true);
            canvas.AddComponent<UINavigationManager>();

            // 40% progress: the fill shows 0.4, the progress title is visible and the
            // congratulation title is hidden.
            toast.ConfigureToastAndPlay(CarID.car_002, 0.4f);
            Engine.RunFrames(2);
            Assert.True(toast.IsVisible);
            Assert.Equal(0.4f, toast.spRadialFill.fillAmount);
            Assert.Equal((1f, 0f), (toast.lblTitleProgress.alpha, toast.lblTitleCongrats.alpha));
            Engine.RunFor(2.5f);
            Assert.False(toast.IsVisible);

            // At 100% the titles swap, and the toast is still shown after the same 2.5 seconds.
            toast.ConfigureToastAndPlay(CarID.car_002, 1f);
            Engine.RunFrames(2);
            // Moves the panel away so the final check can show the close restored its 0, 100
            // position.
            toast.contents[0].anchoredPosition = Vector2.zero;
            Engine.RunFor(2.5f);
            Assert.True(toast.IsVisible);
            Assert.Equal((0f, 1f), (toast.lblTitleProgress.alpha, toast.lblTitleCongrats.alpha));
            UINavigationManager.Instance.CloseToast(toast);
            Engine.RunFrames(2);
            Assert.False(toast.IsVisible);
            Assert.Equal(new Vector2(0f, 100f), toast.contents[0].anchoredPosition);
            // After the 100% case, the close delay is still the 2 seconds set above.
            Assert.Equal(2f, toast.timeToClose);
        }

        // The settings chosen on the screen are saved when it hides and shown again after a restart.
        [Fact]
        public void SettingsAreKeptAcrossARestart()
        {
            // Two passes over the same screens. The first sets values and hides the screen so they
            // are saved; the second restarts and reads them back.
            for (int start = 0; start < 2; start++)
            {
                if (start == 1)
                {
                    NextStart();
                    // NextStart gives a fresh engine, so the navigation canvas is built again for
                    // the second pass.
                    canvas = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
                }
                Managers boot = Managers.Instance;
                UISettings settings = Widgets(Screen<UISettings>());
                // The login button gets a text child, which Widgets does not create.
                Child<TextMeshProUGUI>(settings.accountLoginButton, "label");
                UIBlankScreen other = Screen<UIBlankScreen>();
                UINavigationManager nav = canvas.AddComponent<UINavigationManager>();
                RunUntil(() => boot.IsInitialized);
                nav.ShowScreen<UISettings>();
                Engine.RunFrames(2);
                // The graphics dropdown holds three options once the screen has been shown.
                Assert.Equal(3, settings.graphicsDropdown.options.Count);
                if (start == 0)
                {
                    settings.musicVolumeSlider.value = 0.3f;
                    settings.unitsDropdown.value = (int)BrireVio.Utils.UnitSystem.Imperial;
                    settings.languageDropdown.value = (int)LocalizationManager.Language.DE;
                    settings.graphicsDropdown.value = 1;
                    // A slider value of 0.3 is shown as 30.
                    Assert.Equal("30", settings.musicVolumeValue.text);
                    // The language dropdown switches the table at once, before anything is saved.
                    Assert.Equal("Hauptmenü", LocalizationManager.GetTranslation("UI_MAIN_MENU"));
                    // Showing another screen hides the settings, and hiding is when they are
                    // saved.
                    nav.ShowScreen<UIBlankScreen>();
                    Engine.RunFrames(2);
                    continue;
                }
                // Compared to three decimal places, as the volume is a float read back from saved
                // data.
                Assert.Equal(0.3f, ManagerDAO.Instance.PlayerInfo.musicVolume, 3);
                // Fills the widgets again from the saved player data before they are checked.
                settings.SetGraphicsAndSoundSettings(true);
                Assert.Equal(0.3f, settings.musicVolumeSlider.value, 3);
                Assert.Equal((int)BrireVio.Utils.UnitSystem.Imperial, settings.unitsDropdown.value);
                Assert.Equal((int)LocalizationManager.Language.DE, settings.languageDropdown.value);
                Assert.Equal(1, settings.graphicsDropdown.value);
                Assert.Equal("Hauptmenü", LocalizationManager.GetTranslation("UI_MAIN_MENU"));
            }
        }

        // The cheats grant currency, distance, every blueprint and every car, and the grants stay
        // saved after a restart; the tabs show one canvas at a time.
        [Fact]
        public void CheatsChangeSavedProgress()
        {
            Managers boot = Managers.Instance;
            UICheats cheats = Widgets(Screen<UICheats>());
            // The blueprint toast is built on the canvas with its widgets filled, next to the
            // cheats screen.
            UIBlueprintToast toast = new GameObject("UIBlueprintToast", typeof(Canvas), typeof(GraphicRaycaster)).AddComponent<UIBlueprintToast>();
            toast.transform.SetParent(canvas.transform);
            Widgets(toast);
            canvas.AddComponent<UINavigationManager>();
            RunUntil(() => boot.IsInitialized);
            // The general tab is the one open at first; each tab has its own canvas, and only one
            // is enabled at a time.
            Assert.True(cheats.generalCanvas.enabled && !cheats.bluePrintCanvas.enabled);
            cheats.ChallengeTab();
            Assert.True(cheats.challengeCanvas.enabled && !cheats.generalCanvas.enabled);

            // The balance before the grant, so the check after the restart is relative to it.
            int currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
            cheats.AddCurrency(500);
            cheats.AddDistance(2500);
            cheats.UnlockAndClaimAll();
            // 2500 metres are shown as 2.5 kilometres.
            Assert.Equal("2.5", cheats.kilometersText.text);

            NextStart();
            boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            Assert.Equal(currency + 500, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Assert.Equal(2500f, ManagerDAO.Instance.PlayerInfo.totalMetersDriven);
            Assert.True(ManagerBlueprint.allBlueprintsUnlocked);
            // Each active car must be owned; its ID is the failure message, so the car that fails
            // is named.
            Assert.All(ManagerCarInfo.Instance.GetOrderedActivesCarInfoList(), car => Assert.True(car.IsOwned(), car.carID.ToString()));
        }

        // A pause button hidden after the bar was built narrows the bar when it is laid out again.
        [Fact]
        public void PauseButtonBarFitsItsActiveButtons()
        {
            // A 400-wide bar with four children, and a width step of 100 per button.
            var bar = new GameObject("buttons", typeof(RectTransform));
            ((RectTransform)bar.transform).sizeDelta = new Vector2(400, 100);
            for (int i = 0; i < 4; i++)
                new GameObject("button" + i, typeof(RectTransform)).transform.SetParent(bar.transform);
            var adjustement = bar.AddComponent<UIPauseButtonsAdjustement>();
            adjustement.widthIndexOffset = 100;
            // One button is hidden only after the component is added, so the relayout below has to
            // notice it.
            bar.transform.GetChild(1).gameObject.SetActive(false);
            adjustement.RelocateButtons();
            Assert.Equal(300f, ((RectTransform)bar.transform).sizeDelta.x);
            // With three buttons active the test expects a width of 300, and x 200 for child 2.
            Assert.Equal(200f, bar.transform.GetChild(2).localPosition.x);
        }

        // The pause screen as its scene holds it: the car-to-unlock picture in its holder, the claim
        // button a button, the rest given their own objects.
        UIPause Pause()
        {
            // Fields set by hand come before Widgets, which fills only the ones still null.
            UIPause pause = Screen<UIPause>();
            pause.spCarToUnlock = Child<RawImage>(Child<RectTransform>(pause, "carHolder"), "car");
            pause.distanceRewardClaimButton = Child<Button>(pause, "claim").gameObject;
            pause.uiGarageRequirements = Widgets(Child<UIGarageRequirements>(pause, "requirements"));
            return Widgets(pause);
        }

        // Pausing a drive stops it and resuming goes back to it, also after the photo mode opened from
        // the pause; returning home after the warning opens the main menu and the drive's state comes back.
        [Fact]
        public void PauseResumesTheDriveOrReturnsHome()
        {
            Managers boot = Managers.Instance;
            // A plain screen for the drive, which the pause returns to.
            UIBlankScreen drive = Screen<UIBlankScreen>();
            UIPause pause = Pause();
            UIFreeCamMode photo = Widgets(Screen<UIFreeCamMode>());
            UIMainMenu menu = MainMenu();
            GameObject popUp = new GameObject("UIReturnHomeWarningPopup", typeof(Canvas), typeof(GraphicRaycaster));
            popUp.transform.SetParent(canvas.transform);
            UIReturnHomeWarningPopup warning = popUp.AddComponent<UIReturnHomeWarningPopup>();
            UINavigationManager nav = canvas.AddComponent<UINavigationManager>();
            RunUntil(() => boot.IsInitialized);
            // Added after the boot, as the drive scene's logic; its game state is checked below.
            ActionPhaseLogic scene = new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
            // The drive screen is shown first so that the pause has a screen to resume.
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);

            nav.ShowScreen<UIPause>();
            Engine.RunFrames(2);
            Assert.Equal(ActionPhaseLogic.GameState.Paused, scene.gameState);
            // Pausing sets the time scale to zero; resuming below sets it back to 1.
            Assert.Equal(0f, Time.timeScale);
            pause.GoToPhotoMode();
            Engine.RunFrames(2);
            Assert.Same(photo, nav.GetCurrentScreen());
            // Back from the photo mode returns to the pause, from which GoToGame resumes the
            // drive.
            nav.Back();
            Engine.RunFrames(2);
            pause.GoToGame();
            Engine.RunFrames(2);
            Assert.Same(drive, nav.GetCurrentScreen());
            Assert.Equal(ActionPhaseLogic.GameState.PlayMode, scene.gameState);
            Assert.Equal(1f, Time.timeScale);

            nav.ShowScreen<UIPause>();
            Engine.RunFrames(2);
            pause.ShowWarning();
            Engine.RunFrames(2);
            // The return-home warning counts as one active pop-up, and it is gone after Yes.
            Assert.Equal(1, nav.ActivePopups);
            warning.YesButton();
            Engine.RunFrames(3);
            Assert.Equal(0, nav.ActivePopups);
            Assert.Same(menu, nav.GetCurrentScreen());
            // Returning home leaves the drive's state in play mode, not paused.
            Assert.Equal(ActionPhaseLogic.GameState.PlayMode, scene.gameState);
        }

        // The distance reward's metres driven, the pause screen offers its credits and the claim pays
        // them; the next time they are driven the claim is offered again. A car ready to claim gets
        // the garage button.
        [Fact]
        public void PauseClaimsTheDistanceRewardEachTimeItIsReached()
        {
            Managers boot = Managers.Instance;
            // The plain screen is the drive that GoToGame goes back to between pauses.
            Screen<UIBlankScreen>();
            UIPause pause = Pause();
            UINavigationManager nav = canvas.AddComponent<UINavigationManager>();
            RunUntil(() => boot.IsInitialized);
            new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
            PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);
            var button = pause.distanceRewardClaimButton;
            // The reward comes every 5 km; a car's challenges are won before the last pause.
            foreach (float meters in new[] { 0f, 5000f, 10000f })
            {
                player.totalMetersDriven = meters;
                // The car is marked ready to claim only before the 10000 m pause, so the garage
                // button appears only there.
                if (meters == 10000f)
                    ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).SetReadyToClaim(true);
                nav.ShowScreen<UIPause>();
                Engine.RunFrames(2);
                // At 0 m the claim is not offered. At 5000 and 10000 m it is shown and clickable,
                // so the 10000 m pass shows it is offered again after the earlier claim.
                Assert.Equal(meters > 0, button.activeSelf && button.GetComponent<Button>().interactable);
                Assert.Equal(meters == 10000f, pause.garageButton.activeSelf);
                // The distance step is always shown as 5000.
                Assert.Equal("5000", pause.distanceRewardCurrent.text);
                if (meters > 0)
                {
                    int currency = player.totalCurrency;
                    // Each claim pays 150 and hides the claim button.
                    pause.ClaimDistanceReward();
                    Assert.Equal(currency + 150, player.totalCurrency);
                    Assert.False(button.activeSelf);
                }
                // Going back to the drive between passes, so each pass opens the pause anew.
                pause.GoToGame();
                Engine.RunFrames(2);
            }
        }

        // The world and UI objects registered to hide under the UI are hidden while the canvas of
        // the handler is shown, and come back when it is turned off or goes.
        [Fact]
        public void ObjectsHideWhileTheCanvasOverThemIsShown()
        {
            Canvas ui = new GameObject("MenuCanvas").AddComponent<Canvas>();
            // The handler goes on the same canvas whose enabled and active states are changed
            // below.
            ui.gameObject.AddComponent<AIM_CanvasHandler>();
            GameObject holder = new GameObject("DisableOnUI");
            // Kept inactive while its lists are set, so the component first runs with both lists
            // in place.
            holder.SetActive(false);
            AIM_DisableOnUI item = holder.AddComponent<AIM_DisableOnUI>();
            item.enviroObjects = new[] { new GameObject("trees") };
            item.uiObjects = new[] { new GameObject("hud") };
            holder.SetActive(true);
            var shown = new List<bool>();
            // Four changes in turn: none, canvas disabled, canvas enabled, canvas object
            // deactivated. A frame is stepped after each before both lists are read.
            foreach (System.Action change in new System.Action[] { () => { }, () => ui.enabled = false, () => ui.enabled = true, () => ui.gameObject.SetActive(false) })
            {
                change();
                Engine.Step();
                shown.Add(item.enviroObjects[0].activeSelf && item.uiObjects[0].activeSelf);
            }
            // Hidden while the canvas is shown, and back whenever it is disabled or deactivated.
            Assert.Equal(new[] { false, true, false, true }, shown);
        }

        // A demo drive puts the player's car at its first step and replays its input step by step,
        // hiding the demo canvas; the car goes back where it was on reset; a demo started again
        // replays from its start; a recording keeps a step per physics step.
        [Fact]
        public void TestDriveReplaysADemoAndRecords()
        {
            // The car has no test-drive component; the one read below is added by the tool.
            GameObject car = new GameObject("PlayerCar", typeof(Rigidbody), typeof(EVP.AIM_VehicleControllerCustom), typeof(AIM_CarInput));
            car.transform.position = new Vector3(5, 0, 5);
            // Assigned directly so that the tool can find the player's car through the scene
            // logic.
            new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>().PlayerCar = car;
            WELDALOR.GameManager.Instance.DemoCanvas = new GameObject("DemoCanvas");
            var button = new GameObject("TestDrive").AddComponent<TestDrive.TestDriveToolButton>();
            button.recordButton = new GameObject("record");
            Transform parent = button.transform;
            Child<Image>(button, "TestDriveBtn");
            // A chain of nested images, each the parent of the next, with the names the tool's
            // button hierarchy uses.
            foreach (string name in new[] { "MenuOptions", "Options", "TestDrivePannel", "SnakeButton", "CheckMark" })
                parent = Child<Image>(parent, name).transform;
            Engine.Step();
            // One frame after the button starts, its record button is hidden.
            Assert.False(button.recordButton.activeSelf);

            button.StartDemoDriving90Turn();
            // The demo puts the car at its first step, 0, 0.5, 0, and hides the demo canvas.
            Assert.Equal(new Vector3(0, 0.5f, 0), car.transform.position);
            Assert.False(WELDALOR.GameManager.Instance.DemoCanvas.activeSelf);
            AIM_CarInput input = car.GetComponent<AIM_CarInput>();
            var steering = new List<float>();
            // One physics step each, and the steering recorded after each: 0, 1, 1, 0.
            for (int i = 0; i < 4; i++) { Engine.Step(Time.fixedDeltaTime); steering.Add(input.steer); }
            Assert.Equal(new[] { 0f, 1f, 1f, 0f }, steering);
            TestDrive.TestDriveToolMain main = car.GetComponent<TestDrive.TestDriveToolMain>();
            // A fifth step is past the demo's four, so it stops playing.
            Engine.Step(Time.fixedDeltaTime);
            Assert.False(main.playing);
            button.ResetCar();
            Assert.Equal(new Vector3(5, 0, 5), car.transform.position);
            // A demo started again right after it ended replays from its first step.
            button.StartDemoDriving90Turn();
            // Five steps end the demo; it is then started again, and after two steps the steering
            // is the second step's 1, so it replays from its first step.
            for (int i = 0; i < 5; i++) Engine.Step(Time.fixedDeltaTime);
            button.StartDemoDriving90Turn();
            Engine.Step(Time.fixedDeltaTime);
            Engine.Step(Time.fixedDeltaTime);
            Assert.Equal(1f, input.steer);

            button.StarRecordingDemoDriving();
            for (int i = 0; i < 3; i++) Engine.Step(Time.fixedDeltaTime);
            // Three physics steps while recording give three input steps.
            Assert.Equal(3, main.ControlSteepsRec.inputSteps.Count);
        }

        // Touching the free-camera area opens the photo mode with its camera; its time of day holds
        // the scene's cycle at that phase; a shot is saved without the controls, which then come
        // back; leaving takes the camera away and lets the cycle run again.
        [Fact]
        public void PhotoModeTakesAShot()
        {
            UIFreeCamMode photo = Widgets(Screen<UIFreeCamMode>());
            UIBlankScreen game = Screen<UIBlankScreen>();
            UINavigationManager nav = canvas.AddComponent<UINavigationManager>();
            DayNightManagerHD cycle = new GameObject("DayNight").AddComponent<DayNightManagerHD>();
            // Clears the static day and night state, which NextStart does not reset for this
            // class.
            DayNightManagerHD.ResetState();
            Engine.Step();
            // A pointer event with no event system is enough to trigger the clickable.
            new GameObject("area").AddComponent<UIEnterFreeCameraClickable>().OnPointerDown(new UnityEngine.EventSystems.PointerEventData(null));
            Engine.RunFrames(2);
            Assert.Same(photo, nav.GetCurrentScreen());
            // The photo camera is the first child of the photo mode's holder; a later check shows
            // it is destroyed on leaving.
            Transform camera = photo.photoModeCreation.transform.GetChild(0);
            Assert.Equal((1f, 0f), (photo.simpleMode.alpha, photo.advanceMode.alpha));
            photo.ShowAdvanceClick();
            Assert.True(photo.advanceMode.interactable && !photo.simpleMode.interactable);
            // 0.75 of a 24-hour day gives 18:00. The time set here holds the cycle instead of
            // letting it run in real time.
            photo.ChangeTime(0.75f);
            Assert.Equal("18:00", photo.hourText.text);
            Assert.Equal(DayNightManagerHD.DayNightState.Sunrise, DayNightManagerHD.situation);
            Assert.False(cycle.updateRealTime);

            photo.ShareClick();
            // The controls group is hidden as soon as the shot is requested, and comes back after
            // the frame that saves it.
            Assert.False(photo.addsGroup.activeSelf);
            Engine.Step();
            byte[] jpg = System.IO.File.ReadAllBytes(System.IO.Path.Combine(dataPath, "photo.jpg"));
            // The saved file must begin with the JPEG start-of-image marker.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpg[..2]);
            Assert.True(photo.addsGroup.activeSelf && photo.simpleMode.alpha == 1f);

            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);
            // Unity's overloaded == is true for a destroyed object, so leaving the screen has
            // destroyed the camera.
            Assert.True(camera == null);
            Assert.True(cycle.updateRealTime);
        }

        // The photo screen opens with the player's car put back on its wheels where it stands; its
        // time of day holds the cycle; its shot goes to the preview, which keeps it until the next
        // shot replaces it and shares it with the player's text; leaving lets the cycle run again.
        [Fact]
        public void PhotoScreenRepairsChangesTimeAndSharesThroughThePreview()
        {
            Screen<UIBlankScreen>();
            UIPhotoMode photo = Screen<UIPhotoMode>();
            // Set before Widgets so it is kept. The rig is inactive so its own components do not
            // run as a live object.
            photo.photoModePrefab = new GameObject("PhotoRig", typeof(Camera), typeof(PhotoModeCamLogic));
            photo.photoModePrefab.SetActive(false);
            Widgets(photo);
            UIPhotoPreview preview = Widgets(Screen<UIPhotoPreview>());
            UINavigationManager nav = canvas.AddComponent<UINavigationManager>();
            // Registers the preview under its screen ID so the share can navigate to it.
            Navigation.instance.screens.Add(new Navigation.ScreenEntry { screenID = ScreenID.PhotoPreview, panel = preview });
            DayNightManagerHD cycle = new GameObject("DayNight").AddComponent<DayNightManagerHD>();
            DayNightManagerHD.ResetState();
            ActionPhaseLogic scene = new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
            GameObject car = new GameObject("PlayerCar", typeof(AIM_CarInput));
            // The car is tilted 170 degrees on its roll axis, so the screen has to right it.
            car.transform.SetPositionAndRotation(new Vector3(5f, 0f, 7f), Quaternion.Euler(0f, 90f, 170f));
            scene.SetPlayerCar(car);
            string shared = null;
            Application.logMessageReceived += (text, stack, type) => { if (text.StartsWith("Share:")) shared = text; };
            Engine.Step();
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);
            nav.ShowScreen<UIPhotoMode>();
            Engine.RunFrames(2);
            Assert.Same(photo, nav.GetCurrentScreen());
            Assert.Equal(new Vector3(5f, 0f, 7f), car.transform.position);
            // Upright again at its 90-degree heading, to within three decimals.
            Assert.Equal(0f, Vector3.Distance(new Vector3(0f, 90f, 0f), car.transform.eulerAngles), 3);
            // With the car already righted, the repair button is not interactable.
            Assert.False(photo.repairButton.interactable);
            // The time set here holds the cycle at its night phase and stops it running in real
            // time.
            photo.ChangeTime(0.5f);
            Assert.Equal((DayNightManagerHD.DayNightState.Night, false), (DayNightManagerHD.situation, cycle.updateRealTime));

            photo.ShareClick();
            Engine.RunFrames(3);
            Assert.Same(preview, nav.GetCurrentScreen());
            // Keeps the first shot's texture to check that the next shot replaces it.
            Texture shot = preview.previewImage.texture;
            Assert.True(shot != null);
            string file = System.IO.Path.Combine(dataPath, "screenshot.jpg");
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, System.IO.File.ReadAllBytes(file)[..2]);
            preview.inputShareText.text = "my car";
            preview.SendShareClick();
            Engine.RunFrames(2);
            // The share message holds the title, the player's text and the saved file's path.
            Assert.Equal("Share: Zaldenex Highway Photo Mode\nmy car [" + file + "]", shared);
            // Sending clears the text box and returns to the photo screen.
            Assert.Equal("", preview.inputShareText.text);
            Assert.Same(photo, nav.GetCurrentScreen());
            photo.ShareClick();
            Engine.RunFrames(3);
            // The old texture now compares equal to null under Unity's ==, so it was destroyed
            // when the new shot took its place.
            Assert.True(shot == null && preview.previewImage.texture != null);

            nav.Back();
            Engine.RunFrames(2);
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);
            Assert.Equal((DayNightManagerHD.DayNightState.Day, true), (DayNightManagerHD.situation, cycle.updateRealTime));
            // Leaving the photo screen sets the cycle running again and empties the photo holder.
            Assert.Equal(0, photo.photoModeCreation.transform.childCount);
        }

        // The car cheat gives the garage's first car every skin of its inventory, kept at the next start.
        [Fact]
        public void CarCheatGivesTheFirstCarItsSkins()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // The first car in the garage's list, whose skins the cheat grants.
            CarID first = ManagerCarInfo.Instance.GetCarList()[0].carID;
            // The cheat sits on an object with a Button; the click below goes through that
            // button's onClick.
            var cheat = new GameObject("DebugCarCheats", typeof(Button)).AddComponent<DebugCarCheats>();
            // One frame before the click, so the cheat is set up on its button.
            Engine.Step();
            cheat.GetComponent<Button>().onClick.Invoke();
            NextStart();
            boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // Every skin preset in the first car's inventory, as preset IDs read through the
            // preset database.
            string[] skins = Customization.CarInventory.carInventory.GetInventoryItem(first).skinModule.GetItems(Customization.PresetDatabase.presetDatabase).ConvertAll(item => item.PresetID).ToArray();
            Assert.NotEmpty(skins);
            // After the restart, the saved purchased skins match that list, in the same order.
            Assert.Equal(skins, ManagerDAO.Instance.GetCarInfo_Data(first).purchasedSkins);
        }

        [Fact]
        public void ExitPopUpAcceptEndsTheGame()
        {
            // Accept on the exit pop-up asks the engine to quit.
            new GameObject("UIExit").AddComponent<UIExit>().AcceptButton();
            Assert.True(Engine.quitRequested);
        }

        [Fact]
        public void BootCopiesTheBuildsDebugFeatures()
        {
            Managers boot = Managers.Instance;
            // Set before the debug manager finishes initializing; its copy is checked below.
            boot.managerDebug.so.features = DebugFeatures.Log | DebugFeatures.TestDrive;
            RunUntil(() => boot.managerDebug.initialized);
            // Log was in the build's features and FPS was not.
            Assert.True(ManagerDebug.IsDebugModuleActived(DebugFeatures.Log));
            Assert.False(ManagerDebug.IsDebugModuleActived(DebugFeatures.FPS));
        }

        [Fact]
        public void InGameLogWindowShowsLogsAndCountsErrors()
        {
            // The log collector is added before the window and before anything is logged.
            new GameObject("log").AddComponent<AIM_IngameLog>();
            var go = new GameObject("window");
            // Kept inactive while the window's text and image fields are set, so its Awake and
            // OnEnable run with them in place.
            go.SetActive(false);
            var ui = go.AddComponent<UI_AIM_IngameLog>();
            Text T(string name) => new GameObject(name).AddComponent<Text>();
            (ui.logText, ui.errorText, ui.allText, ui.errorAlertText) = (T("log"), T("error"), T("all"), T("alert"));
            ui.errorAlert = new GameObject("alert").AddComponent<Image>();
            ui.window = new GameObject("panel");
            go.SetActive(true);
            Debug.Log("hello");
            Debug.LogError("broken");
            // One frame lets the window show the message and the error.
            Engine.Step();
            Assert.Contains("hello", ui.logText.text);
            Assert.Contains("broken", ui.errorText.text);
            // One error counted, and the alert image is enabled.
            Assert.Equal("1", ui.errorAlertText.text);
            Assert.True(ui.errorAlert.enabled);
        }
    }
}
