/*
 * Drives the game's blueprint, challenge, series and cheat code through small scripted scenes.
 * Each test boots the game managers and builds only the GameObjects and components a feature
 * needs. It then feeds them trigger messages, input and engine time, and asserts on UI text,
 * challenge states and saved progress. The helpers follow one pattern: components are added to
 * inactive objects so their fields are set before Unity wakes them, and private fields are filled
 * by reflection. PlayScene, Challenge and Play must run in that order, because Play reads the
 * logic field and the player car that PlayScene creates. Persistence is checked by calling
 * NextStart and then Boot again, which reads back what the earlier run saved.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Every fact begins with Boot or PlayScene so the manager singletons exist. Static hooks such
    /// as ChallengeCompleted or ChallangeStateChanged are assigned with =, not +=, so only the list
    /// passed most recently receives calls.
    /// </summary>
    public class ChallengesTests : EngineTest
    {
        /// <summary>
        /// Gets the Managers singleton and steps the engine until it reports IsInitialized, so
        /// every manager's Instance is usable afterwards. Calling it again after NextStart makes
        /// the managers load what the previous run saved.
        /// </summary>
        static void Boot()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
        }

        /// <summary>
        /// Creates a named child under parent and returns its T component. GetComponent is tried
        /// first because some types, such as Transform, are already on every new GameObject and
        /// cannot be added a second time. In every other case the component is added. Adding a UI
        /// component such as Image also gives the child a RectTransform.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// Builds a bare collider tagged as the player, which is what blueprint pickups react to.
        /// The first test shows that an untagged collider is ignored.
        /// </summary>
        static Collider Player()
        {
            return new GameObject("Player") { tag = Tags.PLAYER }.AddComponent<BoxCollider>();
        }

        // The scene's blueprint toast, held by the navigation.
        static UIBlueprintToast BlueprintToast()
        {
            // The toast's Image and label are wired before UINavigationManager is added to the
            // root, so the manager starts with a complete toast already under it.
            GameObject root = new GameObject("Navigation", typeof(Canvas));
            UIBlueprintToast toast = Child<UIBlueprintToast>(root, "BlueprintToast");
            toast.spCar = Child<Image>(toast.gameObject, "Car");
            toast.lbValue = Child<TextMeshProUGUI>(toast.gameObject, "Value");
            root.AddComponent<UINavigationManager>();
            return toast;
        }

        static Blueprint Pickup(BlueprintID id)
        {
            // The BoxCollider is added first so the pickup has a trigger shape. One engine step
            // then runs the pickup's start-up code before the test sends it any trigger message.
            Blueprint pickup = new GameObject("Blueprint", typeof(BoxCollider)).AddComponent<Blueprint>();
            pickup.blueprint = id;
            Engine.Step();
            return pickup;
        }

        [Fact]
        public void PickedBlueprintIsShownCountedForItsCarAndSaved()
        {
            Boot();
            UIBlueprintToast toast = BlueprintToast();
            Blueprint pickup = Pickup(BlueprintID.car_010_03);
            // A collider that is not tagged as the player touches the pickup first. The owned
            // count staying at zero shows that this contact is ignored.
            pickup.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<BoxCollider>());
            Assert.Equal(0, ManagerBlueprint.Instance.GetBlueprintsAmountOwned());

            // The player's collider collects the piece: the pickup object is deactivated and the
            // toast label is updated to 1/10.
            pickup.SendMessage("OnTriggerEnter", Player());
            Assert.False(pickup.gameObject.activeSelf);
            Assert.Equal("1/10", toast.lbValue.text);
            // The same piece picked again is one more copy but still one piece of its car.
            Pickup(BlueprintID.car_010_03).SendMessage("OnTriggerEnter", Player());
            // The piece car_010_03 is counted toward car_001. A second copy raises the piece's
            // AmountOwned, but the car's count of distinct pieces stays at 1.
            Assert.Equal(1, ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(CarID.car_001));

            // After a fresh start, the piece's AmountOwned of 2 and the car's count of 1 are both
            // read back from saved data.
            NextStart();
            Boot();
            Assert.Equal(2, ManagerBlueprint.Instance.GetBlueprintInfoByID(BlueprintID.car_010_03).AmountOwned);
            Assert.Equal(1, ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(CarID.car_001));
        }

        [Fact]
        public void CameraLaysOutTheLatestBlueprintPickedBeforeEachRender()
        {
            Boot();
            UIBlueprintToast toast = BlueprintToast();
            // BlueprintListener sits on an object with a Camera, and OnPreCull is the message it
            // answers. Sending that message directly runs the work of one render without drawing
            // anything.
            BlueprintListener listener = new GameObject("Camera", typeof(Camera)).AddComponent<BlueprintListener>();
            Pickup(BlueprintID.car_010_03).SendMessage("OnTriggerEnter", Player());
            // The car's count is raised to 3 after the pickup. The next OnPreCull writes the
            // current count, so the label reads 3/10 rather than 1/10.
            ManagerBlueprint.Instance.SetBlueprintsAmountOwnedByCarID(CarID.car_001, 3);
            listener.SendMessage("OnPreCull");
            Assert.Equal("3/10", toast.lbValue.text);

            // Off, it forgets the blueprint it had.
            listener.enabled = false;
            listener.enabled = true;
            // Raising the count to 4 now leaves the label at 3/10. After the disable and enable
            // cycle the listener has no blueprint left to lay out.
            ManagerBlueprint.Instance.SetBlueprintsAmountOwnedByCarID(CarID.car_001, 4);
            listener.SendMessage("OnPreCull");
            Assert.Equal("3/10", toast.lbValue.text);
        }

        /// <summary>
        /// Set by PlayScene and read by Play and by the tests. xUnit creates a new instance of the
        /// class for each fact, so this field never carries over from one test to another.
        /// </summary>
        ActionPhaseLogic logic;

        // The booted game and the play scene: ActionPhaseLogic with the player's car already in it and the entry points.
        void PlayScene()
        {
            Boot();
            // The player car is tagged as the player and carries the Rigidbody, collider and
            // AIM_CarInput that the challenge code moves and reads. Its CarStatus_ActionPhase gets
            // an empty WheelCollider array, so there are no wheels to watch.
            GameObject car = new GameObject("PlayerCar", typeof(Rigidbody), typeof(BoxCollider), typeof(AIM_CarInput)) { tag = Tags.PLAYER };
            car.AddComponent<CarStatus_ActionPhase>().wheelCollidersToWatch = new WheelCollider[0];
            GameObject scene = new GameObject("ActionPhaseLogic");
            // The scene object stays inactive while ActionPhaseLogic is added and its entry-point
            // group is assigned. Unity defers Awake and OnEnable until SetActive(true), so the
            // component wakes with the group already set.
            scene.SetActive(false);
            logic = scene.AddComponent<ActionPhaseLogic>();
            logic.challengeEntryPointGroup = Child<Transform>(scene, "EntryPoints").gameObject;
            scene.SetActive(true);
            // One step runs the scene's start-up code before any test reads logic.PlayerCar or
            // logic.currentCarInput.
            Engine.Step();
        }

        // The challenge of the scene, with its start point.
        T Challenge<T>(ChallengeID id, ChallengeType type) where T : ChallengeInGameManager
        {
            // The same inactive-until-wired pattern: the challenge's ID, type and private
            // startPoint are all set before the manager's Awake runs on SetActive(true).
            GameObject go = new GameObject(id.ToString());
            go.SetActive(false);
            T manager = go.AddComponent<T>();
            manager.challengeID = id;
            manager.type = type;
            // startPoint is a private instance field of ChallengeInGameManager, so reflection
            // stores a new Start child in it. Play later expects the car to be moved to this
            // point.
            typeof(ChallengeInGameManager).GetField("startPoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(manager, Child<Transform>(go, "Start"));
            // (5, 0, 5) is the position that Play and the restart checks compare the car's
            // position against.
            manager.transform.Find("Start").position = new Vector3(5f, 0f, 5f);
            go.SetActive(true);
            return manager;
        }

        // Takes the challenge at its entry point and gives gas once the car waits at the start.
        void Play(ChallengeInGameManager manager, List<ChallengeState> states)
        {
            // The static state-change hook is replaced, so each call to Play sends transitions
            // only into the list given this time. The tests read this list to check the full state
            // sequence.
            ChallengeInGameManager.ChallangeStateChanged = (id, state) => states.Add(state);
            // Taking the challenge hides the scene's entry points straight away, before any frame
            // runs.
            manager.InitClick();
            Assert.False(logic.challengeEntryPointGroup.activeSelf);
            // When no intro or pre-challenge screen exists, 2.5 seconds of engine time carry the
            // challenge through its earlier phases to WaitForGas. By then the car has been placed
            // on the start point.
            Engine.RunFor(2.5f);
            Assert.Equal(ChallengeState.WaitForGas, manager.GetState());
            Assert.Equal(new Vector3(5f, 0f, 5f), logic.PlayerCar.transform.position);
            // Full throttle on the current input counts as giving gas. Two frames are enough for
            // the manager to notice it and switch to Playing.
            logic.currentCarInput.accelerate = 1f;
            Engine.RunFrames(2);
            Assert.Equal(ChallengeState.Playing, manager.GetState());
        }

        [Fact]
        public void PausingAChallengeShowsItsInfoAndResumesItOrPutsTheCarBackAtItsStart()
        {
            PlayScene();
            GameObject root = new GameObject("Navigation", typeof(Canvas));
            UIBlankScreen hud = Child<UIBlankScreen>(root, "ChallengeHud");
            UIPauseChallenge pause = Child<UIPauseChallenge>(root, "PauseChallenge");
            // Every public field declared by UIPauseChallenge itself is filled. GameObject fields
            // get a plain object, and every other field gets a new component of its type on its
            // own object. Inherited fields are skipped by the DeclaringType check.
            foreach (var field in typeof(UIPauseChallenge).GetFields())
                if (field.DeclaringType == typeof(UIPauseChallenge))
                    field.SetValue(pause, field.FieldType == typeof(GameObject) ? new GameObject(field.Name) : new GameObject(field.Name, field.FieldType).GetComponent(field.FieldType));
            var destruction = Challenge<CrashableInGameManager>(ChallengeID.destruction_1, ChallengeType.destruction);
            destruction.maxTime = 30;
            destruction.minCrashables = 3;
            // One blueprint for car_001 gives the pause screen's blueprint line a known numerator
            // of 1.
            ManagerBlueprint.Instance.SetBlueprintsAmountOwnedByCarID(CarID.car_001, 1);
            Play(destruction, new List<ChallengeState>());
            // Navigation is added only after the run has begun, and it shows the challenge HUD
            // first. That is the screen the resume and the restart are expected to return to.
            UINavigationManager nav = root.AddComponent<UINavigationManager>();
            nav.ShowScreen<UIBlankScreen>();
            PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
            // 5000 meters driven is enough to make a distance reward claimable from the pause
            // screen.
            player.totalMetersDriven = 5000f;

            // A slow motion running at the pause comes back on the resume; the clock holds still.
            Time.timeScale = 0.5f;
            nav.ShowScreen<UIPauseChallenge>();
            Engine.RunFrames(2);
            Assert.Equal(ActionPhaseLogic.GameState.Paused, logic.gameState);
            // The clock reading taken while paused must still match after one second of engine
            // time. With timeScale at 0 the chronometer does not advance.
            float clock = destruction.chronometer.GetElapsedTime();
            Engine.RunFor(1f);
            Assert.Equal(clock, destruction.chronometer.GetElapsedTime());
            Assert.Equal(0f, Time.timeScale);
            // Both info lines read owned/total. Here that is 1 blueprint out of all blueprints,
            // and 0 completed out of every challenge in challengeQuery.
            Assert.Equal("1/" + ManagerBlueprint.Instance.GetTotalBlueprintsAmount(), pause.blueprintsInfo.text);
            Assert.Equal("0/" + ManagerChallenges.Instance.challengeQuery.challenges.Length, pause.challengesInfo.text);
            // The distance reward reached is offered and its claim pays it once.
            Assert.True(pause.distanceRewardClaimButton.activeSelf);
            int currency = player.totalCurrency;
            // The second claim adds nothing, so the currency rises by 150 only once.
            pause.ClaimDistanceReward();
            pause.ClaimDistanceReward();
            Assert.Equal(currency + 150, player.totalCurrency);
            // Resuming returns to the HUD screen and puts the logic back in ChallengeMode with the
            // challenge still Playing. It also restores the 0.5 time scale that was running before
            // the pause.
            pause.GoToGame();
            Engine.RunFrames(2);
            Assert.Same(hud, nav.GetCurrentScreen());
            Assert.Equal(ActionPhaseLogic.GameState.ChallengeMode, logic.gameState);
            Assert.Equal(ChallengeState.Playing, destruction.GetState());
            Assert.Equal(0.5f, Time.timeScale);

            // The restart starts the run over: no crashes, a clock at zero, the car at the start.
            logic.PlayerCar.transform.position = new Vector3(40f, 0f, 40f);
            // Two crashes and a moved car give the restart something to undo.
            Crash();
            Crash();
            nav.ShowScreen<UIPauseChallenge>();
            Engine.RunFrames(2);
            // The restart is taken from the pause screen through GoToActionPhase. Even so,
            // navigation ends on the challenge HUD rather than on another screen.
            pause.GoToActionPhase();
            Engine.RunFrames(2);
            Assert.Same(hud, nav.GetCurrentScreen());
            Assert.Equal(new Vector3(5f, 0f, 5f), logic.PlayerCar.transform.position);
            Assert.Equal(0, destruction.TotalCrashed);
            Assert.Equal(ChallengeState.WaitForGas, destruction.GetState());
            Assert.Equal(0f, destruction.chronometer.GetElapsedTime());
        }

        static void Crash()
        {
            // Reports one crashed prop through the static CrashableTriggered entry, using a fresh
            // prop object on every call. Only a running destruction challenge counts it, as the
            // test that calls it before taking the challenge shows.
            AIM_CrashableObject_ConnectedParent.CrashableTriggered(new GameObject("Prop").AddComponent<AIM_CrashableObject_ConnectedParent>());
        }

        [Fact]
        public void DestructionWonByCrashingEnoughPropsIsSavedPaidAndCountsForItsCar()
        {
            PlayScene();
            // The currency is read before the run so the reward can be checked as a difference.
            int currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
            var crashable = Challenge<CrashableInGameManager>(ChallengeID.destruction_1, ChallengeType.destruction);
            crashable.minCrashables = 3;
            crashable.maxTime = 30;
            var counted = new List<int>();
            // TotalCrashedChanged and the static ChallengeCompleted are collected into lists. The
            // test uses them to check the order of the counts and that completion is reported
            // exactly once.
            crashable.TotalCrashedChanged = counted.Add;
            var completed = new List<ChallengeID>();
            ManagerChallenges.ChallengeCompleted = completed.Add;
            var states = new List<ChallengeState>();
            // A marker under an EntryPointGroup that lies outside the action-phase logic. The test
            // expects it to be hidden during the run and shown again after the run ends.
            GameObject marker = Child<Transform>(Child<EntryPointGroup>(new GameObject("Markers"), "Group").gameObject, "Marker").gameObject;
            Engine.Step();
            // This crash comes before the challenge is taken and is not counted. The recorded
            // counts begin with the 0 that the run starts from.
            Crash();
            Play(crashable, states);
            Assert.False(marker.activeSelf);
            // Four seconds pass before the three crashes, and this time is saved as the score. The
            // asserted range of 4 to 4.2 leaves room for the few frames run around it.
            Engine.RunFor(4f);
            Crash();
            Crash();
            Crash();
            Engine.RunFrames(2);

            // The count starts at 0 when the run begins, then rises by one per crash. Reaching
            // minCrashables of 3 wins the run.
            Assert.Equal(new[] { 0, 1, 2, 3 }, counted);
            // The full state sequence of a won run, from the camera travel through to
            // PostChallenge.
            Assert.Equal(new[] { ChallengeState.TravellingCam, ChallengeState.PreChallenge, ChallengeState.WaitForGas, ChallengeState.Playing, ChallengeState.PostChallenge }, states);
            Assert.True(logic.challengeEntryPointGroup.activeSelf && marker.activeSelf);
            Assert.Equal(new[] { ChallengeID.destruction_1 }, completed);
            // A won destruction challenge pays 100.
            Assert.Equal(currency + 100, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            // Another 1.5 seconds after the end, the challenge has moved on to CarStationary.
            Engine.RunFor(1.5f);
            Assert.Equal(ChallengeState.CarStationary, crashable.GetState());

            // After a restart, the completion, the saved score and the COMPLETED entry in the
            // challenge data are all read back.
            NextStart();
            Boot();
            ChallengeInfo saved = ManagerChallenges.Instance.GetChallenge(ChallengeID.destruction_1);
            Assert.True(saved.IsComplete());
            Assert.InRange(saved.challengePersistentData.challengeInfoDAO.score, 4f, 4.2f);
            Assert.Contains(ManagerChallenges.Instance.GetChallengeData().challengeStates, s => s.challengeID == ChallengeID.destruction_1 && s.state == ManagerChallengeData.ChallengeState.COMPLETED);
        }

        [Fact]
        public void DestructionLostWhenTimeRunsOutAndABestTimeIsKeptOnlyWhenBeaten()
        {
            PlayScene();
            var crashable = Challenge<CrashableInGameManager>(ChallengeID.destruction_1, ChallengeType.destruction);
            // The run needs two crashes within 10 seconds. One crash and 10.5 seconds of engine
            // time end it as a loss.
            crashable.minCrashables = 2;
            crashable.maxTime = 10;
            var states = new List<ChallengeState>();
            Play(crashable, states);
            Crash();
            Engine.RunFor(10.5f);
            Assert.Equal(ChallengeState.PostChallenge, states[states.Count - 1]);
            ChallengeInfo info = ManagerChallenges.Instance.GetChallenge(ChallengeID.destruction_1);
            Assert.False(info.IsComplete());
            // A lost run does not set a record, and the challenge stays incomplete.
            Assert.False(crashable.IsRecord);

            // Three winning runs of about 3, 6 and 2 seconds follow. The first win is a record. 6
            // is slower than 3, so it is not. 2 beats 3, so it is. Each run starts 1.5 seconds
            // after the previous one ended, the same delay after which a won run reached
            // CarStationary.
            foreach (float time in new[] { 3f, 6f, 2f })
            {
                Engine.RunFor(1.5f);
                Play(crashable, states);
                Engine.RunFor(time);
                Crash();
                Crash();
                Engine.RunFrames(2);
                Assert.Equal(time != 6f, crashable.IsRecord);
            }
            // Only the best time, about 2 seconds, is kept as the saved score.
            Assert.InRange(info.challengePersistentData.challengeInfoDAO.score, 2f, 2.2f);
        }

        [Fact]
        public void RadarsReadTheCarsSpeedInTheirOrderAndTheFinalWaypointEndsTheRunWhichUnlocksTheCar()
        {
            PlayScene();
            var radar = Challenge<RadarInGameManager>(ChallengeID.radar_1, ChallengeType.radar);
            // Two radars, 0 then 1, each with one gate object in its toggle group.
            radar.radars = new RadarTrigger[2];
            for (int i = 0; i < 2; i++)
            {
                radar.radars[i] = Child<RadarTrigger>(radar.gameObject, "Radar" + i);
                radar.radars[i].toggleGroup = new[] { Child<Transform>(radar.radars[i].gameObject, "Gate").gameObject };
            }
            radar.finalTrigger = Child<AIM_WaypointFinal>(radar.gameObject, "Final");
            var current = new List<string>();
            // CurrentRadarChanged records, by name, each target the challenge moves to, including
            // the final waypoint.
            radar.CurrentRadarChanged = t => current.Add(t.name);
            // Radar0 lies straight ahead of the origin and Radar1 lies to its right. The arrow's
            // facing therefore shows which radar is current.
            radar.radars[0].transform.position = new Vector3(0f, 0f, 100f);
            radar.radars[1].transform.position = new Vector3(100f, 0f, 0f);
            // The vehicle camera and a UIRadarArrow exist before the run. The test expects the
            // arrow to turn toward the current radar after each step.
            logic.vehicleCamera = new GameObject("VehicleCamera").AddComponent<VehicleCamera>();
            UIRadarArrow arrow = new GameObject("RadarArrow").AddComponent<UIRadarArrow>();
            var readings = new List<string>();
            radar.NewRadarTriggered = (total, speed, name) => readings.Add(total + " " + speed + " " + name);
            // destruction_1 is completed up front. After radar_1 is also won, the test expects
            // car_002's unlocking condition to hold.
            ManagerChallenges.Instance.SetChallengeCompleted(ManagerChallenges.Instance.GetChallenge(ChallengeID.destruction_1));
            Engine.Step();
            Play(radar, new List<ChallengeState>());

            Collider car = logic.PlayerCar.GetComponent<Collider>();
            // The car is put on the Player layer before entering the radars, and its speed is set
            // on its Rigidbody.
            car.gameObject.layer = LayerMask.NameToLayer("Player");
            // 25 m/s is 90 km/h (25 × 3.6), which becomes the first reading.
            logic.PlayerCar.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 25f);
            // Radar1 is entered out of turn while Radar0 is current, and it gives no reading.
            radar.radars[1].SendMessage("OnTriggerEnter", car);
            Assert.Empty(readings);
            Engine.Step();
            // After one step the arrow still faces Radar0, straight ahead.
            Assert.True(Vector3.Angle(Vector3.forward, arrow.transform.forward) < 1f);
            radar.radars[0].SendMessage("OnTriggerEnter", car);
            Engine.Step();
            Assert.True(Vector3.Angle(Vector3.right, arrow.transform.forward) < 1f);
            // 20 m/s is 72 km/h, so the running total becomes 90 + 72 = 162.
            logic.PlayerCar.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 20f);
            radar.radars[1].SendMessage("OnTriggerEnter", car);
            // Each reading is recorded as total, speed and radar name.
            Assert.Equal(new[] { "90 90 Radar0", "162 72 Radar1" }, readings);
            Assert.Equal(new[] { "Radar0", "Radar1", "Final" }, current);
            // A radar that has been passed has its gate switched off.
            Assert.False(radar.radars[0].toggleGroup[0].activeSelf);

            // Entering the final waypoint ends the run at once, completes radar_1 and satisfies
            // car_002's unlocking condition.
            radar.finalTrigger.SendMessage("OnTriggerEnter", car);
            Assert.Equal(ChallengeState.PostChallenge, radar.GetState());
            Assert.True(ManagerChallenges.Instance.GetChallenge(ChallengeID.radar_1).IsComplete());
            Assert.True(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_002).CheckUnlockingCondition());
        }

        [Fact]
        public void TrialWonByPassingTheCheckpointsInOrderWithinItsTimeAndLostWhenTheTimeRunsOut()
        {
            PlayScene();
            var trial = Challenge<TrialInGameManager>(ChallengeID.trial_1, ChallengeType.trial);
            GameObject group = Child<Transform>(trial.gameObject, "Checkpoints").gameObject;
            // The group is inactive while its checkpoints and controller are wired, so they wake
            // with their order values and list already set.
            group.SetActive(false);
            var checkpoints = new Checkpoint[3];
            for (int i = 0; i < 3; i++)
            {
                checkpoints[i] = Child<Checkpoint>(group, "Checkpoint" + i);
                // order follows the array index, so the checkpoints are to be passed as 0, 1, 2.
                checkpoints[i].order = i;
            }
            trial.checkpointController = group.AddComponent<CheckpointController>();
            trial.checkpointController.checkpoints = checkpoints;
            group.SetActive(true);
            Collider car = logic.PlayerCar.GetComponent<Collider>();

            Play(trial, new List<ChallengeState>());
            // Passing only the first checkpoint and then running more time than the trial allows
            // ends the run in PostChallenge, with the trial not completed.
            checkpoints[0].SendMessage("OnTriggerEnter", car);
            Engine.RunFor(91f);
            Assert.Equal(ChallengeState.PostChallenge, trial.GetState());
            Assert.False(ManagerChallenges.Instance.GetChallenge(ChallengeID.trial_1).IsComplete());

            Engine.RunFor(1.5f);
            Play(trial, new List<ChallengeState>());
            checkpoints[0].SendMessage("OnTriggerEnter", car);
            checkpoints[1].SendMessage("OnTriggerEnter", car);
            // Entering Checkpoint0 again after Checkpoint1 is out of order and does not end the
            // run. After 20 more seconds the trial is still Playing.
            checkpoints[0].SendMessage("OnTriggerEnter", car);
            Engine.RunFor(20f);
            Assert.Equal(ChallengeState.Playing, trial.GetState());
            // The last checkpoint, reached within the time, wins the run. A first win is a record,
            // and trial_1 is completed.
            checkpoints[2].SendMessage("OnTriggerEnter", car);
            Engine.RunFrames(2);
            Assert.True(trial.IsRecord);
            Assert.True(ManagerChallenges.Instance.GetChallenge(ChallengeID.trial_1).IsComplete());
            // A new run starts with no checkpoint passed.
            Engine.RunFor(1.5f);
            Play(trial, new List<ChallengeState>());
            // Two frames after gas the new run is Playing, with no checkpoint yet passed.
            Engine.RunFrames(2);
            Assert.Equal(ChallengeState.Playing, trial.GetState());
        }

        [Fact]
        public void ASerieRunEndsOnItsResultScreenKeepingItsTimeAndStarsAndALostRunShowsTheFailIcon()
        {
            PlayScene();
            GameObject root = new GameObject("Navigation", typeof(Canvas));
            UIPostChallenge post = Child<UIPostChallenge>(root, "PostChallenge");
            post.lbRecord = Child<TextMeshProUGUI>(post.gameObject, "Record");
            post.failIcon = Child<Transform>(post.gameObject, "Fail").gameObject;
            // The post-challenge screen gets a series panel with three star objects, so the stars
            // earned can be read as active flags.
            post.seriePostChallenge = Child<SeriesPostChallenge>(post.gameObject, "Serie");
            post.seriePostChallenge.stars = new[] { Child<Transform>(post.gameObject, "Star1").gameObject, Child<Transform>(post.gameObject, "Star2").gameObject, Child<Transform>(post.gameObject, "Star3").gameObject };
            root.AddComponent<UINavigationManager>();
            // GetChallenge is called on series 0 before the run. The test then expects the trial's
            // result to appear in that series' saved data.
            SerieInfo serie = ManagerSeries.Instance.series[0];
            serie.GetChallenge();
            var trial = Challenge<TrialInGameManager>(ChallengeID.trial_1, ChallengeType.trial);
            GameObject group = Child<Transform>(trial.gameObject, "Checkpoints").gameObject;
            group.SetActive(false);
            trial.checkpointController = group.AddComponent<CheckpointController>();
            // A single checkpoint, so passing it finishes the trial.
            trial.checkpointController.checkpoints = new[] { Child<Checkpoint>(group, "Checkpoint") };
            group.SetActive(true);
            Collider car = logic.PlayerCar.GetComponent<Collider>();

            Play(trial, new List<ChallengeState>());
            // 45 seconds before the checkpoint gives a winning time displayed as 45.x s and two of
            // the three stars. A best score of 45 is saved, and the series is marked completed.
            Engine.RunFor(45f);
            trial.checkpointController.checkpoints[0].SendMessage("OnTriggerEnter", car);
            Engine.RunFrames(2);
            Assert.Equal(ChallengeState.PostChallenge, trial.GetState());
            Assert.True(post.IsShowed());
            Assert.False(post.failIcon.activeSelf);
            Assert.StartsWith("45.", post.lbRecord.text);
            Assert.EndsWith(" s", post.lbRecord.text);
            Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(post.seriePostChallenge.stars, star => star.activeSelf));
            // Compared to zero decimal places, so the extra frame time is allowed.
            Assert.Equal(45f, serie.seriePersistentData.bestScore, 0);
            Assert.Equal(2, serie.seriePersistentData.stars);
            Assert.True(serie.seriePersistentData.completed);

            // Once the result has closed, the challenge end's placement is asked for its pop-up.
            Assert.NotEqual(PopupsQuery.Placements.challenge_ends, ManagerPopups.Instance.lastPlacement);
            post.ClosePopup();
            Engine.RunFor(1.5f);
            Assert.Equal(PopupsQuery.Placements.challenge_ends, ManagerPopups.Instance.lastPlacement);
            Play(trial, new List<ChallengeState>());
            // This time the run times out. The result screen shows the fail icon, and the series
            // keeps its best score of 45.
            Engine.RunFor(91f);
            Assert.True(post.IsShowed());
            Assert.True(post.failIcon.activeSelf);
            Assert.Equal(45f, serie.seriePersistentData.bestScore, 0);
        }

        [Fact]
        public void EnteringAnEntryPointShowsItsChallengeToastWhoseButtonTakesTheChallenge()
        {
            PlayScene();
            var radar = Challenge<RadarInGameManager>(ChallengeID.radar_1, ChallengeType.radar);
            // An empty radar list plus the final trigger is enough for this challenge to be taken
            // from the toast.
            radar.radars = new RadarTrigger[0];
            radar.finalTrigger = Child<AIM_WaypointFinal>(radar.gameObject, "Final");
            // A second challenge in the scene, woken last.
            Challenge<CrashableInGameManager>(ChallengeID.destruction_1, ChallengeType.destruction);
            GameObject hud = new GameObject("ChallengeToast", typeof(RectTransform));
            UIChallengeToast toast = hud.AddComponent<UIChallengeToast>();
            toast.challengeIcon = Child<Image>(hud, "Icon");
            toast.radarSprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero, 100f);
            toast.lbTrial = Child<TextMeshProUGUI>(hud, "Trial");
            toast.header = Child<Transform>(hud, "Header").gameObject;
            toast.recordContainer = Child<Transform>(hud, "Record").gameObject;
            // The entry point sits under the logic's entry-point group and names radar_1. Its
            // waitToHideToast of 2 seconds delays hiding the toast after the car leaves.
            var entry = Child<ChallengeEntryPointTrigger>(logic.challengeEntryPointGroup, "EntryPoint");
            entry.challenge = ChallengeID.radar_1;
            entry.waitToHideToast = 2f;
            ChallengeEntryPointTrigger inside = null;
            // InsideChallengeEntryPoint is a static hook that is given the entry point the car has
            // entered.
            ChallengeEntryPointTrigger.InsideChallengeEntryPoint = e => inside = e;
            Engine.Step();

            Collider car = logic.PlayerCar.GetComponent<Collider>();
            // While the car is not on the Player layer, the trigger ignores it and the hook is not
            // called.
            entry.SendMessage("OnTriggerEnter", car);
            Assert.Null(inside);
            car.gameObject.layer = LayerMask.NameToLayer("Player");
            entry.SendMessage("OnTriggerEnter", car);
            Assert.Same(entry, inside);
            Assert.True(toast.showed);
            Assert.Equal("0 / 60", toast.lbTrial.text);
            // The toast shows radar_1 with the radar sprite as its icon.
            Assert.Same(toast.radarSprite, toast.challengeIcon.sprite);

            // Leaving and coming back within the 2 second wait keeps the toast up. After the final
            // exit, 2.1 seconds (longer than the wait) hide it.
            entry.SendMessage("OnTriggerExit", car);
            Engine.RunFor(1f);
            entry.SendMessage("OnTriggerEnter", car);
            Engine.RunFor(1.5f);
            Assert.True(toast.showed);
            entry.SendMessage("OnTriggerExit", car);
            Engine.RunFor(2.1f);
            Assert.False(toast.showed);

            entry.SendMessage("OnTriggerEnter", car);
            // The toast's entry button takes the challenge at once. Radar becomes
            // ChallengeInGameManager.Instance and waits for gas, and the entry points are hidden.
            toast.ClickEntryButton();
            Assert.Equal(ChallengeState.WaitForGas, radar.GetState());
            Assert.Same(radar, ChallengeInGameManager.Instance);
            Assert.False(logic.challengeEntryPointGroup.activeSelf);
        }

        // An entry point of the scene with its marker, whose canvas holder prefab has its text and sprite roots.
        static EntryPointVisualCanvas Marker(GameObject group, ChallengeID id, Vector3 position)
        {
            // The entry point is deactivated before the marker component is added and activated
            // only at the end. EntryPointVisualCanvas therefore wakes with all its fields wired.
            var entry = Child<ChallengeEntryPointTrigger>(group, "EntryPoint" + id);
            entry.challenge = id;
            entry.transform.position = position;
            entry.gameObject.SetActive(false);
            var marker = entry.gameObject.AddComponent<EntryPointVisualCanvas>();
            GameObject prefab = new GameObject("CanvasHolder");
            var holder = prefab.AddComponent<Canvas3DHolder>();
            // _Texts and _Sprites are private instance fields of Canvas3DHolder, filled here by
            // reflection with child transforms of the prefab.
            foreach (string root in new[] { "_Texts", "_Sprites" })
                typeof(Canvas3DHolder).GetField(root, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(holder, Child<Transform>(prefab, root));
            marker.CanvasHolderPrefab = holder;
            marker.CanvasContent = Child<Transform>(entry.gameObject, "Content").gameObject;
            marker.CanvasContent.transform.position = position;
            marker.notCompletedChallenge = Child<Transform>(marker.CanvasContent, "NotCompleted").gameObject;
            marker.challengeIcon = Child<Image>(marker.CanvasContent, "Icon");
            marker.radarIcon = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero, 100f);
            marker.trialIcon = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero, 100f);
            marker.entryPointRenderer = Child<MeshRenderer>(entry.gameObject, "Ring");
            marker.notCompletedColor = Color.red;
            marker.completedColor = Color.green;
            // The marker's content scales between 1 and 3 as the player distance goes from 10 to
            // 50. The scale checks in the test below use squared distances.
            marker.minScale = 1f;
            marker.maxScale = 3f;
            marker.minPlayerDistance = 10f;
            marker.maxPlayerDistance = 50f;
            entry.gameObject.SetActive(true);
            return marker;
        }

        [Fact]
        public void EntryPointMarkersShowOnceTheCarIsInScaleByItsDistanceHideInsideThePassWindowAndTellACompletedChallenge()
        {
            Boot();
            // trial_1 is completed first, so its marker is expected to hide the not-completed
            // indicator.
            ManagerChallenges.Instance.SetChallengeCompleted(ManagerChallenges.Instance.GetChallenge(ChallengeID.trial_1));
            GameObject scene = new GameObject("ActionPhaseLogic");
            logic = scene.AddComponent<ActionPhaseLogic>();
            GameObject group = Child<Transform>(scene, "EntryPoints").gameObject;
            var radar = Marker(group, ChallengeID.radar_1, new Vector3(0f, 0f, 50f));
            var trial = Marker(group, ChallengeID.trial_1, new Vector3(0f, 0f, -50f));
            Engine.Step();
            // CanvasHolder is a private static field of EntryPointVisualCanvas, shared by the
            // markers. It is a separate object from the prefab, and it stays inactive until a
            // player car is set.
            GameObject canvas = ((Canvas3DHolder)typeof(EntryPointVisualCanvas).GetField("CanvasHolder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).gameObject;
            Assert.NotSame(radar.CanvasHolderPrefab.gameObject, canvas);
            Assert.False(canvas.activeSelf);

            // The game starts with the first car in the scene.
            GameObject car = new GameObject("PlayerCar", typeof(AIM_CarInput));
            // Setting the player car shows the shared canvas and sets each marker's icon by
            // challenge type and its completion indicator.
            logic.SetPlayerCar(car);
            Assert.True(canvas.activeSelf);
            Assert.Same(radar.radarIcon, radar.challengeIcon.sprite);
            Assert.True(radar.notCompletedChallenge.activeSelf);
            Assert.Same(trial.trialIcon, trial.challengeIcon.sprite);
            Assert.False(trial.notCompletedChallenge.activeSelf);

            Engine.Step();
            // The car at the origin is 50 from the radar marker. The expected scale is 1 + 2 ×
            // (50² − 10²) / 50² = 1 + 2 × 2400 / 2500 = 2.92.
            Assert.Equal(1f + 2f * (2500f - 100f) / 2500f, radar.CanvasContent.transform.localScale.x, 3);
            car.transform.position = new Vector3(0f, 0f, 30f);
            Engine.Step();
            // At z = 30 the distance is 20, so the scale is 1 + 2 × (400 − 100) / 2500 = 1.24.
            Assert.Equal(1f + 2f * (400f - 100f) / 2500f, radar.CanvasContent.transform.localScale.x, 3);

            // At z = 45 the car is 5 from the marker, closer than minPlayerDistance of 10, and the
            // shared canvas is hidden.
            car.transform.position = new Vector3(0f, 0f, 45f);
            Engine.Step();
            Assert.False(canvas.activeSelf);

            // A new car shows the markers again.
            logic.SetPlayerCar(new GameObject("PlayerCar", typeof(AIM_CarInput)));
            Assert.True(canvas.activeSelf);
        }

        // An entry point with the other marker (its ring under a scaler naming the entry point), whose canvas holder prefab carries the prompt.
        static EntryPointVisualCanvas_aux MarkerAux(GameObject group, ChallengeID id, Vector3 position)
        {
            var entry = Child<ChallengeEntryPointTrigger>(group, "EntryPoint" + id);
            entry.challenge = id;
            // The entry point gets a start point at the given position, and the scaler refers back
            // to the entry point.
            entry.startPoint = Child<Transform>(entry.gameObject, "Start");
            entry.startPoint.position = position;
            var scaler = Child<EntryPointPositionScaler>(entry.gameObject, "Scaler");
            scaler.component = entry;
            GameObject go = Child<Transform>(entry.gameObject, "Marker").gameObject;
            // The same inactive wiring, here for EntryPointVisualCanvas_aux on a child Marker
            // object.
            go.SetActive(false);
            var marker = go.AddComponent<EntryPointVisualCanvas_aux>();
            GameObject prefab = new GameObject("CanvasHolderAux");
            var holder = prefab.AddComponent<Canvas3DHolder>();
            // The prefab's camFakeFollow carries a UIEntryPointCanvasHelper with a prompt label
            // and a CanvasGroup. The test reads both back from the holder instance that the marker
            // creates.
            holder.camFakeFollow = Child<UIEntryPointCanvasHelper>(prefab, "Prompt").transform;
            holder.camFakeFollow.GetComponent<UIEntryPointCanvasHelper>().lbPrompt = Child<TextMeshProUGUI>(holder.camFakeFollow.gameObject, "Text");
            holder.camFakeFollow.GetComponent<UIEntryPointCanvasHelper>().canvasGroup = holder.camFakeFollow.gameObject.AddComponent<CanvasGroup>();
            marker.CanvasHolderPrefab = holder;
            marker.CanvasContent = Child<Transform>(go, "Content").gameObject;
            marker.entryPointRenderer = Child<MeshRenderer>(scaler.gameObject, "Ring");
            marker.minScale = 1f;
            marker.maxScale = 2f;
            marker.minPlayerDistance = 10f;
            marker.maxPlayerDistance = 50f;
            go.SetActive(true);
            return marker;
        }

        [Fact]
        public void OtherEntryPointMarkerShowsInRangeScaledWhileDrivingAndLetsGoOfItsChallengesEventsWhenDisabled()
        {
            PlayScene();
            // destruction_1 is completed, and the marker for it starts with its ring hidden.
            ManagerChallenges.Instance.SetChallengeCompleted(ManagerChallenges.Instance.GetChallenge(ChallengeID.destruction_1));
            var marker = MarkerAux(logic.challengeEntryPointGroup, ChallengeID.radar_1, new Vector3(0f, 0f, 30f));
            var done = MarkerAux(logic.challengeEntryPointGroup, ChallengeID.destruction_1, new Vector3(0f, 0f, -30f));
            Assert.False(done.entryPointRenderer.gameObject.activeSelf);
            // The holder in use is the parent of the marker's content and is a different object
            // from the prefab.
            Canvas3DHolder holder = marker.CanvasContent.transform.parent.GetComponent<Canvas3DHolder>();
            Assert.NotSame(marker.CanvasHolderPrefab, holder);
            Assert.Equal(string.Join("\n", "———", "Challenge", "———"), holder.camFakeFollow.GetComponent<UIEntryPointCanvasHelper>().lbPrompt.text);
            // The prompt starts fully transparent.
            Assert.Equal(0f, holder.camFakeFollow.GetComponent<CanvasGroup>().alpha);

            Engine.Step();
            Assert.True(marker.entryPointRenderer.enabled);
            Assert.True(holder.HaveChilds);
            // The car at the origin is 30 from the marker. Here the expected scale is linear: 1 +
            // (2 − 1) × (30 − 10) / (50 − 10) = 1.5.
            Assert.Equal(1.5f, marker.entryPointRenderer.transform.parent.localScale.x, 3);

            // At z = −60 the car is 90 away, beyond maxPlayerDistance of 50. The ring is off and
            // the holder is inactive. Back at the origin, the holder returns.
            logic.PlayerCar.transform.position = new Vector3(0f, 0f, -60f);
            Engine.Step();
            Assert.False(marker.entryPointRenderer.enabled);
            Assert.False(holder.gameObject.activeSelf);
            logic.PlayerCar.transform.position = Vector3.zero;
            Engine.Step();
            Assert.True(holder.gameObject.activeSelf);

            // Paused, the marker stands at its largest and its ring goes.
            logic.PauseGame();
            Engine.Step();
            Assert.Equal(2f, marker.entryPointRenderer.transform.parent.localScale.x, 3);
            Assert.False(marker.entryPointRenderer.enabled);
            // Resuming brings the ring back.
            logic.ResumePause();
            Engine.Step();
            Assert.True(marker.entryPointRenderer.enabled);

            // Once the marker is disabled, it no longer reacts to radar_1 being completed, so its
            // ring stays enabled.
            marker.enabled = false;
            ManagerChallenges.Instance.SetChallengeCompleted(ManagerChallenges.Instance.GetChallenge(ChallengeID.radar_1));
            Assert.True(marker.entryPointRenderer.enabled);
        }

        // The scene's challenge intro under its navigation.
        static UIChallengeIntro Intro(GameObject root)
        {
            // Wires the intro's name label and icon under the navigation root. Callers add
            // UINavigationManager afterwards.
            UIChallengeIntro intro = Child<UIChallengeIntro>(root, "ChallengeIntro");
            intro.challengeName = Child<TextMeshProUGUI>(intro.gameObject, "Name");
            intro.spChallenge = Child<Image>(intro.gameObject, "Icon");
            return intro;
        }

        [Fact]
        public void TakenChallengeShowsItsIntroAndWaitsForGasOnceTheIntroCloses()
        {
            PlayScene();
            GameObject root = new GameObject("Navigation", typeof(Canvas));
            UIChallengeIntro intro = Intro(root);
            root.AddComponent<UINavigationManager>();
            var crashable = Challenge<CrashableInGameManager>(ChallengeID.destruction_1, ChallengeType.destruction);
            Engine.Step();

            // With an intro screen under navigation, taking the challenge stops at PreChallenge
            // while the intro shows the translated destruction title.
            crashable.InitClick();
            Engine.RunFrames(2);
            Assert.Equal(ChallengeState.PreChallenge, crashable.GetState());
            Assert.True(intro.IsShowed());
            Assert.Equal(LocalizationManager.GetTranslation("DESTRUCTION_SELECT_TITLE"), intro.challengeName.text);
            Assert.NotEmpty(intro.challengeName.text);
            // Five seconds later the intro has closed. With no pre-challenge screen present, the
            // challenge goes straight to WaitForGas.
            Engine.RunFor(5f);
            Assert.False(intro.IsShowed());
            Assert.Equal(ChallengeState.WaitForGas, crashable.GetState());
        }

        [Fact]
        public void AfterTheIntroThePreChallengeShowsTheSerieAndItsBestTimeAndItsStartButtonStartsTheChallenge()
        {
            PlayScene();
            GameObject root = new GameObject("Navigation", typeof(Canvas));
            UIChallengeIntro intro = Intro(root);
            UIPreChallenge pre = Child<UIPreChallenge>(root, "PreChallenge");
            pre.lbRecordTitle = Child<TextMeshProUGUI>(pre.gameObject, "RecordTitle");
            pre.lbRecord = Child<TextMeshProUGUI>(pre.gameObject, "Record");
            pre.lbInfo = Child<TextMeshProUGUI>(pre.gameObject, "Info");
            pre.challengeIcon = Child<Image>(pre.gameObject, "Icon");
            root.AddComponent<UINavigationManager>();
            // Series 0's GetChallenge is called first, and the pre-challenge screen then shows
            // that series on its info line.
            ManagerSeries.Instance.series[0].GetChallenge();
            // A saved best of 75.5 seconds is formatted as 01m 15s 500ms, since 75.5 = 60 + 15 +
            // 0.5.
            ManagerChallenges.Instance.GetChallenge(ChallengeID.trial_1).challengePersistentData.challengeInfoDAO.score = 75.5f;
            var trial = Challenge<TrialInGameManager>(ChallengeID.trial_1, ChallengeType.trial);
            trial.checkpointController = Child<CheckpointController>(trial.gameObject, "Checkpoints");
            // The trial has no checkpoints, because the test only takes it as far as WaitForGas.
            trial.checkpointController.checkpoints = new Checkpoint[0];
            Engine.Step();

            trial.InitClick();
            Engine.RunFor(5f);
            Assert.False(intro.IsShowed());
            Assert.True(pre.IsShowed());
            Assert.Equal(ChallengeState.PreChallenge, trial.GetState());
            // The info line is the series name wrapped in a rich-text color tag.
            Assert.Equal("<color=#3FA34D>Forest</color>", pre.lbInfo.text);
            Assert.Equal(LocalizationManager.GetTranslation("p_r_trial_best_time"), pre.lbRecordTitle.text);
            Assert.Equal("01m 15s 500ms", pre.lbRecord.text);

            // The start button closes the pre-challenge screen, and within a second the trial
            // waits for gas.
            pre.StartClick();
            Engine.RunFor(1f);
            Assert.False(pre.IsShowed());
            Assert.Equal(ChallengeState.WaitForGas, trial.GetState());
        }

        [Fact]
        public void ChallengeHudCountsCrashedPropsShowsTheClockAndTheRadarReadings()
        {
            PlayScene();
            var radar = Challenge<RadarInGameManager>(ChallengeID.radar_1, ChallengeType.radar);
            radar.radars = new RadarTrigger[0];
            // A radar challenge and a destruction challenge both exist, so one HUD can be switched
            // between them.
            var crashable = Challenge<CrashableInGameManager>(ChallengeID.destruction_1, ChallengeType.destruction);
            crashable.minCrashables = 3;
            crashable.maxTime = 30;
            GameObject levels = new GameObject("RadarIndicators");
            CrossSectionRadar indicator = Child<CrossSectionRadar>(levels, "CrossSection");
            // UIRadarIndicators is given a CrossSectionRadar with three level objects.
            levels.AddComponent<UIRadarIndicators>().radar = indicator;
            indicator.levels = new[] { Child<Transform>(levels, "L1").gameObject, Child<Transform>(levels, "L2").gameObject, Child<Transform>(levels, "L3").gameObject };
            GameObject go = new GameObject("HUD");
            UIActionPhaseChallenge hud = go.AddComponent<UIActionPhaseChallenge>();
            hud.canvas = Child<Canvas>(go, "Canvas");
            hud.graphicRaycaster = hud.canvas.gameObject.AddComponent<GraphicRaycaster>();
            hud.trialGroup = Child<Transform>(go, "Trial").gameObject;
            hud.radarGroup = Child<Transform>(go, "Radar").gameObject;
            hud.destructionGroup = Child<Transform>(go, "Destruction").gameObject;
            hud.partialRadarGroup = Child<Transform>(hud.radarGroup, "Partial").gameObject;
            hud.lbCrashableCrono = Child<TextMeshProUGUI>(hud.destructionGroup, "Crono");
            hud.lbTotalCrashables = Child<TextMeshProUGUI>(hud.destructionGroup, "Total");
            hud.lbPartial_radar = Child<TextMeshProUGUI>(hud.partialRadarGroup, "Reading");
            // A partial radar reading stays on screen for 2 seconds after the latest one.
            hud.TimeToClosePartialRadar = 2f;

            hud.Show();
            // ConfigureChallenge shows only the group that matches the challenge's type.
            hud.ConfigureChallenge(ChallengeID.destruction_1);
            Assert.True(hud.destructionGroup.activeSelf && !hud.radarGroup.activeSelf);
            Play(crashable, new List<ChallengeState>());
            Engine.RunFor(5f);
            Crash();
            Crash();
            // The crash label ends in crashed/minimum, here 2/3. The clock is formatted as
            // minutes:seconds after 5 seconds of play.
            Assert.EndsWith(" 2/3", hud.lbTotalCrashables.text);
            Assert.StartsWith("00:05.", hud.lbCrashableCrono.text);

            hud.ConfigureChallenge(ChallengeID.radar_1);
            Assert.True(hud.radarGroup.activeSelf && !hud.destructionGroup.activeSelf);
            // The radar setup starts with only the first indicator level on.
            Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(indicator.levels, l => l.activeSelf));
            // The reading hook is called directly. The label shows "+ speed km/h, name", and a
            // second indicator level lights.
            radar.NewRadarTriggered(90f, 90f, "Radar0");
            Assert.Equal("+ 90 km/h, Radar0", hud.lbPartial_radar.text);
            Assert.True(indicator.levels[1].activeSelf);
            // The second reading comes 1.5 seconds later and restarts the 2 second display. 1.5
            // seconds after it the group is still up; 2.5 seconds after it the group is hidden.
            Engine.RunFor(1.5f);
            radar.NewRadarTriggered(162f, 72f, "Radar1");
            Engine.RunFor(1.5f);
            Assert.True(hud.partialRadarGroup.activeSelf);
            Engine.RunFor(1f);
            Assert.False(hud.partialRadarGroup.activeSelf);

            // Hide and Show switch the HUD's canvas object off and on.
            hud.Hide();
            Assert.False(hud.canvas.gameObject.activeSelf);
            hud.Show();
            Assert.True(hud.canvas.gameObject.activeSelf);
        }

        static UISeriesItem SeriesItem(int serieID)
        {
            GameObject go = new GameObject("Serie" + serieID);
            // The item stays inactive until its serieID, labels, stars and locked object are set,
            // so it wakes fully wired.
            go.SetActive(false);
            UISeriesItem item = go.AddComponent<UISeriesItem>();
            item.serieID = serieID;
            item.lbTitle = Child<TextMeshProUGUI>(go, "Title");
            item.stars = new[] { Child<Transform>(go, "Star1").gameObject, Child<Transform>(go, "Star2").gameObject, Child<Transform>(go, "Star3").gameObject };
            item.locked = Child<Transform>(go, "Locked").gameObject;
            go.SetActive(true);
            return item;
        }

        [Fact]
        public void SeriesKeepTheirBestTimesAndStarsUnlockInTurnAndTheirStarsClaimTheRewards()
        {
            Boot();
            int currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
            var completed = new List<int>();
            // SeriesCompleted is given the index of each series as it completes.
            ManagerChallenges.SeriesCompleted = completed.Add;
            SerieInfo first = ManagerSeries.Instance.series[0];
            first.SetBestScore(55f, 2);
            // A slower 58 with fewer stars does not replace the best of 55 with 2 stars.
            first.SetBestScore(58f, 1);
            Assert.Equal((55f, 2), (first.seriePersistentData.bestScore, first.seriePersistentData.stars));
            // Series 1 stays locked until series 0 is completed.
            Assert.True(SeriesItem(1).locked.activeSelf);
            first.SetCompleted();
            // Completing series 0 twice reports it only once.
            first.SetCompleted();
            Assert.Equal(new[] { 0 }, completed);

            GameObject go = new GameObject("Series");
            UISeriesScreen screen = go.AddComponent<UISeriesScreen>();
            // These public GameObject fields of UISeriesScreen are looked up by name and filled
            // with child objects.
            foreach (string name in new[] { "rewardBody", "allCompleted", "currencyReward", "carReward", "freeModeReward", "claimAvailable", "claimNot", "fadeClaim" })
                typeof(UISeriesScreen).GetField(name).SetValue(screen, Child<Transform>(go, name).gameObject);
            screen.lbNextRewardStars = Child<TextMeshProUGUI>(go, "NextStars");
            screen.lbTotalStars = Child<TextMeshProUGUI>(go, "TotalStars");
            screen.lbNextRewardInfo = Child<TextMeshProUGUI>(go, "NextInfo");
            screen.spCar = Child<Image>(go, "Car");
            // With 2 stars and the next reward at 3, the screen reads 2/3 and no claim is offered.
            // The claim call leaves the currency unchanged.
            screen.ConfigurePreShow(null);
            Assert.Equal("2/3", screen.lbNextRewardStars.text);
            Assert.True(screen.claimNot.activeSelf);
            screen.ClaimReward();
            Assert.Equal(currency, ManagerDAO.Instance.PlayerInfo.totalCurrency);

            UISeriesItem second = SeriesItem(1);
            Assert.False(second.locked.activeSelf);
            // Series 1 with 3 stars brings the total to 5, past the first reward. The claim is
            // offered as a currency reward and pays 500.
            ManagerSeries.Instance.series[1].SetBestScore(48f, 3);
            screen.ConfigurePreShow(null);
            Assert.True(screen.claimAvailable.activeSelf && screen.currencyReward.activeSelf);
            screen.ClaimReward();
            Assert.Equal(currency + 500, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            // The next reward needs 6 stars and is a car, and it cannot yet be claimed.
            Assert.Equal("5/6", screen.lbNextRewardStars.text);
            Assert.True(screen.carReward.activeSelf && screen.claimNot.activeSelf);

            // After a restart, series 0 still shows 55, 2 stars and completed. The next reward
            // remains at 6 stars, so the reward already claimed stays claimed.
            NextStart();
            Boot();
            UISeriesItem again = SeriesItem(0);
            Assert.Equal((55f, 2, true), (again.bestTime, again.earnedStars, again.completed));
            Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(again.stars, s => s.activeSelf));
            Assert.Equal(6, ManagerSeries.Instance.GetNextReward().stars);
        }

        // A cheat list with five rows, each with its two labels, started.
        static TRow[] CheatList<TList, TRow>(System.Action<TRow, Text, Text> labels) where TList : Component where TRow : Component
        {
            // The list stays inactive while its five rows, their A and B labels, and the list
            // component are added, so the list wakes with the rows in place. One step then lets it
            // fill them.
            GameObject list = new GameObject(typeof(TList).Name);
            list.SetActive(false);
            for (int i = 0; i < 5; i++)
            {
                TRow row = Child<TRow>(list, "Row" + i);
                labels(row, Child<Text>(row.gameObject, "A"), Child<Text>(row.gameObject, "B"));
            }
            list.AddComponent<TList>();
            list.SetActive(true);
            Engine.Step();
            return list.GetComponentsInChildren<TRow>();
        }

        [Fact]
        public void CheatListsCompleteChallengesAndSetACarsBlueprints()
        {
            Boot();
            UICheatChallengeScrollItem[] rows = CheatList<UICheatScrollChallenge, UICheatChallengeScrollItem>((row, a, b) => { row.challengeNameKey = a; row.completedKey = b; });
            // The four challenges fill the first four rows in order, and the fifth row keeps empty
            // text.
            Assert.Equal(new[] { "radar_1", "destruction_1", "trial_1", "transporter_1", "" }, System.Array.ConvertAll(rows, r => r.challengeNameKey.text));
            var completed = new List<ChallengeID>();
            ManagerChallenges.ChallengeCompleted = completed.Add;
            // Completing from a cheat row fires ChallengeCompleted and labels the row. Passing
            // false reverses it, leaving no challenge COMPLETED in the data.
            rows[1].CompleteChallenge(true);
            Assert.Equal("(COMPLETE)", rows[1].completedKey.text);
            Assert.Equal(new[] { ChallengeID.destruction_1 }, completed);
            rows[1].CompleteChallenge(false);
            Assert.Equal("(INCOMPLETE)", rows[1].completedKey.text);
            Assert.DoesNotContain(ManagerChallenges.Instance.GetChallengeData().challengeStates, s => s.state == ManagerChallengeData.ChallengeState.COMPLETED);

            // Row 1 of the blueprint cheat list is car_001.
            UICheatBluePrintScrollItem car001 = CheatList<UICheatScrollBluePrint, UICheatBluePrintScrollItem>((row, a, b) => { row.carIDText = a; row.totalBluePrintsText = b; })[1];
            Assert.Equal("id: car_001", car001.carIDText.text);
            // Adding 3 and then removing 1 leaves 2, which is read back after a restart.
            car001.AddBluePrint(3);
            car001.AddBluePrint(-1);
            Assert.Equal("2", car001.totalBluePrintsText.text);
            NextStart();
            Boot();
            Assert.Equal(2, ManagerBlueprint.Instance.GetBlueprintsAmountOwnedByCarID(CarID.car_001));
        }

        [Fact]
        public void ACarWonByItsChallengesShowsItsWinScreenWhoseCloseLetsTheNextOneShowAtOnce()
        {
            Boot();
            // The player is marked as having driven a car before the challenges are completed.
            ManagerDAO.Instance.PlayerInfo.hasDrivenACar = true;
            GameObject root = new GameObject("Navigation", typeof(Canvas));
#pragma warning disable CS0612
            // UIChallengeUnlockReward is marked obsolete, so the CS0612 obsolete-member warning is
            // silenced around its use.
            UIChallengeUnlockReward win = Child<UIChallengeUnlockReward>(root, "ChallengeUnlockReward");
#pragma warning restore CS0612
            win.spCarIconRaw = Child<RawImage>(win.gameObject, "Car");
            win.requirements = Child<UIGarageRequirements>(win.gameObject, "Requirements");
            win.requirements.lbDistance = Child<TextMeshProUGUI>(win.requirements.gameObject, "Distance");
            win.requirements.lbChallenges = Child<TextMeshProUGUI>(win.requirements.gameObject, "Challenges");
            root.AddComponent<UINavigationManager>();
            Engine.Step();

            // Completing radar_1 and destruction_1 shows the win screen two frames later, with
            // both listed in its challenges label.
            foreach (ChallengeID id in new[] { ChallengeID.radar_1, ChallengeID.destruction_1 })
                ManagerChallenges.Instance.SetChallengeCompleted(ManagerChallenges.Instance.GetChallenge(id));
            Engine.RunFrames(2);
            Assert.True(win.IsShowed());
            // WELDALOR_UIController's winChallengeActive is true while the win screen shows and
            // false once it has closed.
            Assert.True(WELDALOR_UIController.Instance.winChallengeActive);
            Assert.Equal("radar_1, destruction_1", win.requirements.lbChallenges.text);

            win.ClosePopup();
            Engine.RunFor(1f);
            Assert.False(win.IsShowed());
            Assert.False(WELDALOR_UIController.Instance.winChallengeActive);
        }

        [Fact]
        public void RadarResetPutsTheCarBackAtTheStartAloneWithTheRadarsAnew()
        {
            PlayScene();
            var radar = Challenge<RadarInGameManager>(ChallengeID.radar_1, ChallengeType.radar);
            radar.radars = new[] { Child<RadarTrigger>(radar.gameObject, "Radar0"), Child<RadarTrigger>(radar.gameObject, "Radar1") };
            foreach (RadarTrigger trigger in radar.radars)
                trigger.toggleGroup = new[] { Child<Transform>(trigger.gameObject, "Gate").gameObject };
            radar.finalTrigger = Child<AIM_WaypointFinal>(radar.gameObject, "Final");
            // The player car and a separate traffic car both get EVP.VehicleController. The reset
            // is expected to remove the traffic car and keep the player's.
            logic.PlayerCar.AddComponent<EVP.VehicleController>();
            GameObject traffic = new GameObject("TrafficCar", typeof(EVP.VehicleController));
            Engine.Step();
            Play(radar, new List<ChallengeState>());
            Collider car = logic.PlayerCar.GetComponent<Collider>();
            car.gameObject.layer = LayerMask.NameToLayer("Player");
            // 10 m/s is 36 km/h (10 × 3.6), which the first radar adds to TotalVelocity.
            logic.PlayerCar.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
            radar.radars[0].SendMessage("OnTriggerEnter", car);
            Assert.Equal(36f, radar.TotalVelocity);
            // The car is moved away so the reset has a position to undo.
            logic.PlayerCar.transform.position = new Vector3(50f, 0f, 50f);

            radar.ConfigureSpawnPoint_ResetChallenge();
            Engine.RunFrames(2);
            Assert.Equal(new Vector3(5f, 0f, 5f), logic.PlayerCar.transform.position);
            // Unity's == treats a destroyed object as null, so this checks that the traffic car
            // was destroyed.
            Assert.True(traffic == null);
            Assert.NotNull(logic.PlayerCar);
            // Radar0 is current again, its gate is back on, and the total is back to 0.
            Assert.Same(radar.radars[0], radar.GetCurentRadar());
            Assert.True(radar.radars[0].toggleGroup[0].activeSelf);
            Assert.Equal(0f, radar.TotalVelocity);
        }

        [Fact]
        public void LegacyBlueprintFormatKnowsEachPieceByItsCarAndNumber()
        {
            // ManagerBluePrint_Original is created directly, without Boot, and tracks ownership
            // per BlueprintID: owning car_015_03 does not make car_010_03 owned.
            var legacy = new ManagerBluePrint_Original();
            legacy.AddBlueprint(BlueprintID.car_015_03);
            Assert.True(legacy.IsOwned_Blueprint(BlueprintID.car_015_03));
            Assert.False(legacy.IsOwned_Blueprint(BlueprintID.car_010_03));
            // The static helpers map a piece to a BluePrintType_Original by its car part (car_015
            // to Traptor, car_005 to Rubito) and to its number by the last part (car_015_00 to 0).
            Assert.Equal(ManagerBluePrint_Original.BluePrintType_Original.Traptor, ManagerBluePrint_Original.GetBluePrintType_Original(BlueprintID.car_015_00));
            Assert.Equal(0, ManagerBluePrint_Original.GetBluePrintID_Original(BlueprintID.car_015_00));
            Assert.Equal(ManagerBluePrint_Original.BluePrintType_Original.Rubito, ManagerBluePrint_Original.GetBluePrintType_Original(BlueprintID.car_005_09));
        }

        [Fact]
        public void ALockedCarsRequirementRowsShowItsDistanceBlueprintsAndCurrencyFromThePlayersRecord()
        {
            Boot();
            CarInfo car = ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_001);
            PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
            // Currency exactly equal to the price meets that requirement, while half the needed
            // blueprints does not.
            player.totalCurrency = car.carPrice.GetCurrencyToUnlock();
            ManagerBlueprint.Instance.SetBlueprintsAmountOwnedByCarID(CarID.car_001, car.carPrice.GetBluePrintsToUnlock() / 2);
            // Two separate sprites, so each row's checkbox can be checked by reference as passed
            // or not.
            Sprite pass = Sprite.Create(null, default, default, 100f), unpass = Sprite.Create(null, default, default, 100f);
            // Local factory: each row gets its checkbox, blueprint image, label and a child object
            // for friends before Init binds it to the car and a requirement type.
            UIToUnlockRequirement Row(RequirementType type)
            {
                UIToUnlockRequirement row = new GameObject(type.ToString()).AddComponent<UIToUnlockRequirement>();
                row.spCheckbox = Child<Image>(row.gameObject, "Checkbox");
                row.spBlueprint = Child<Image>(row.gameObject, "Blueprint");
                row.lbRequirement = Child<Text>(row.gameObject, "Requirement");
                row.fbParent = new GameObject("Friends");
                row.fbParent.transform.SetParent(row.transform);
                row.spCheckboxPass = pass;
                row.spCheckboxUnpass = unpass;
                row.Init(car, type);
                return row;
            }
            UIToUnlockRequirement distance = Row(RequirementType.distance), blueprints = Row(RequirementType.blueprints), currency = Row(RequirementType.currency);
            // A met requirement ends its label with two line breaks, a space and the translated
            // unlocked text.
            string unlocked = "\n\n " + LocalizationManager.GetTranslation("UI_VEHICLE_UNLOCKED");

            // Distance not yet driven shows only the car's meters, a tab pair and m, with the
            // unpassed checkbox.
            Assert.Equal(car.meters + "\t\tm", distance.lbRequirement.text);
            Assert.Same(unpass, distance.spCheckbox.sprite);
            // Half the blueprints reads 50%, with the blueprint image filled to 0.5.
            Assert.Equal("50%", blueprints.lbRequirement.text);
            Assert.Equal(0.5f, blueprints.spBlueprint.fillAmount);
            Assert.Same(unpass, blueprints.spCheckbox.sprite);
            Assert.Equal(car.carPrice.GetCurrencyToUnlock() + unlocked, currency.lbRequirement.text);
            Assert.Same(pass, currency.spCheckbox.sprite);

            // Driving the distance and collecting every blueprint tick the rows at the next redraw.
            player.totalMetersDriven = car.meters;
            ManagerBlueprint.Instance.SetBlueprintsAmountOwnedByCarID(CarID.car_001, car.carPrice.GetBluePrintsToUnlock());
            // Setting the language makes the rows redraw, so the new distance and blueprint counts
            // show without calling Init again.
            LocalizationManager.Instance.SetLanguage(LocalizationManager.Language.EN);
            Assert.Equal(car.meters + "\t\tm" + unlocked, distance.lbRequirement.text);
            Assert.Same(pass, distance.spCheckbox.sprite);
            // All blueprints read 100% with the unlocked suffix and a full fill of 1.
            Assert.Equal("100%" + unlocked, blueprints.lbRequirement.text);
            Assert.Equal(1f, blueprints.spBlueprint.fillAmount);
        }
    }
}
