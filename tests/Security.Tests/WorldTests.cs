/*
 * Builds small worlds from plain GameObjects and drives frames and simulated time to check
 * gameplay around the player car. The areas covered are spawning and respawning the car, pausing,
 * crashable and breakable props, beacons, additive map sectors, the two day/night cycles and their
 * lightmap switchers, the airport wrong-way warning, scenery spawners, module setup and cinematic
 * triggers. PlayScene boots the game and builds the play scene, then keeps ActionPhaseLogic and
 * the inactive asset holder in fields for the tests that use it. Most objects are made inactive,
 * filled in and only then activated, so their startup code sees the fields already set. Listeners
 * on static events are removed in finally blocks so a failed assertion leaves none behind.
 */
using System;
using EVP;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// RunUntil is called without a qualifier and is not declared here, so it comes from
    /// EngineTest. Time moves only through that call and through Engine.RunFrames and
    /// Engine.RunFor, so each expected state is checked at a known frame or elapsed time.
    /// </summary>
    public class WorldTests : EngineTest
    {
        /// <summary>
        /// Set by PlayScene. xUnit builds a new instance of the class for each test, so no value
        /// carries over from one test to the next.
        /// </summary>
        ActionPhaseLogic logic;
        /// <summary>
        /// The inactive holder made in PlayScene. The beacon test puts its own prefab under it so
        /// the prefab never runs in the scene.
        /// </summary>
        GameObject prefabs;

        // The booted game and the play scene as it holds ActionPhaseLogic, its spawn point, the zones' secure areas and
        // the player car's prefab at the selected car's address (assets live under an inactive holder, out of the scene).
        void PlayScene()
        {
            Managers boot = Managers.Instance;
            // ManagerDAO and LRAssetAccess are read below, so setup waits until the boot manager
            // reports that it is initialized.
            RunUntil(() => boot.IsInitialized);
            prefabs = new GameObject("Assets");
            // Children of an inactive object run no Awake, Start or Update, so the car and
            // secure-area prefabs stay inert until they are instantiated.
            prefabs.SetActive(false);
            GameObject car = new GameObject("car_000_PlayerCar");
            car.transform.SetParent(prefabs.transform);
            car.AddComponent<Rigidbody>();
            car.AddComponent<VehicleController>();
            car.AddComponent<AIM_CarInput>();
            // An empty array rather than none, so code that walks the watched wheel colliders has
            // a list with zero entries to go through.
            car.AddComponent<CarStatus_ActionPhase>().wheelCollidersToWatch = new WheelCollider[0];
            GameObject area = new GameObject("SecureArea");
            area.transform.SetParent(prefabs.transform);
            CarID selected = ManagerDAO.Instance.PlayerInfo.selectedCar;
            // The car prefab is stored under the index of the selected CarID, in the first
            // component reference, which is the asset the spawn code picks up.
            LRAssetAccess.Singleton.playerCarsAddress[(int)selected].componentReferencesls[0].componentPrefabReference.Asset = car;

            GameObject scene = new GameObject("ActionPhaseLogic");
            // Kept inactive until every field is set, so ActionPhaseLogic's startup sees
            // SpawnSelectedCarAtStart and the spawn point already filled in.
            scene.SetActive(false);
            // A single zone whose secure area is the inactive prefab. The first test finds its
            // instantiated copy by name.
            new GameObject("NetworkSceneManager").AddComponent<NetworkSceneManager>().zones = new[] { new NetworkSceneManager.ZoneObjects { secureArea = area } };
            logic = scene.AddComponent<ActionPhaseLogic>();
            logic.SpawnSelectedCarAtStart = true;
            logic.CityPositionSpawnPoint = new GameObject("CitySpawnPoint").transform;
            logic.CityPositionSpawnPoint.SetParent(scene.transform);
            logic.CityPositionSpawnPoint.position = new Vector3(10f, 0f, 20f);
            // Activating the scene starts ActionPhaseLogic, which then spawns the car over the
            // following frames. That is why the tests wait on PlayerCar.
            scene.SetActive(true);
        }

        [Fact]
        public void TheFirstDriveSpawnsTheSelectedCarAtTheCitySpawnPointAndHandsItsInputOn()
        {
            PlayScene();
            AIM_CarInput handed = null;
            // Subscribed before the car spawns so the input hand-off that comes with the first
            // spawn is captured.
            logic.NewCarInput += input => handed = input;
            RunUntil(() => logic.PlayerCar != null);

            // The spawn point was placed at (10, 0, 20) in PlayScene.
            Assert.Equal(new Vector3(10f, 0f, 20f), logic.PlayerCar.transform.position);
            Assert.Same(logic.PlayerCar.GetComponent<AIM_CarInput>(), handed);
            Assert.Same(logic.PlayerCar.GetComponent<CarStatus_ActionPhase>(), logic.currentActionPhaseCarStatus);
            // Unity names an instantiated copy after its prefab with "(Clone)" added, so a copy of
            // the zone's secure area is expected to exist in the scene.
            Assert.Equal("SecureArea(Clone)", GameObject.Find("SecureArea(Clone)").name);
            Assert.True(ManagerDAO.Instance.PlayerInfo.hasDrivenACar);
        }

        [Fact]
        public void RespawnAfterAFlipPutsTheCarBackStillAndRestoresTimeAfterTwoSeconds()
        {
            PlayScene();
            RunUntil(() => logic.PlayerCar != null);
            GameObject car = logic.PlayerCar;
            Rigidbody body = car.GetComponent<Rigidbody>();
            // Upside down (180° about z) and moving, with throttle held and time at half speed.
            // Respawning has to undo each of these, and the asserts below check them one by one.
            car.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
            body.velocity = new Vector3(0f, -5f, 3f);
            logic.currentCarInput.accelerate = 1f;
            Time.timeScale = 0.5f;

            logic.RespawnCar(new Vector3(1f, 2f, 3f), Quaternion.identity);
            // Two frames are run before checking, so the state read is after the respawn has taken
            // hold.
            Engine.RunFrames(2);
            // While respawning, time is stopped at 0, not left at the 0.5 set above.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(0f, logic.currentCarInput.accelerate);
            Assert.Equal(new Vector3(1f, 2f, 3f), car.transform.position);
            // Upright means the car's up vector is within 1° of world up after the flip.
            Assert.True(Vector3.Angle(Vector3.up, car.transform.up) < 1f);
            Assert.Equal(Vector3.zero, body.velocity);
            // All motion is frozen while the car is held still.
            Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);

            // 2.1 s is just past the two-second hold. After it, time is back at the 0.5 set before
            // the respawn, not at 1, and the constraints are released.
            Engine.RunFor(2.1f);
            Assert.Equal(0.5f, Time.timeScale);
            Assert.Equal(RigidbodyConstraints.None, body.constraints);
        }

        [Fact]
        public void ResumeReturnsToTheStateBeforeThePause()
        {
            PlayScene();
            var told = new System.Collections.Generic.List<ActionPhaseLogic.GameState>();
            Action<ActionPhaseLogic.GameState> listener = told.Add;
            logic.OnGameStateChange += listener;
            try
            {
                // Set directly, so it raises no state-change event. The list below holds only the
                // two events from pausing and resuming.
                logic.gameState = ActionPhaseLogic.GameState.ChallengeMode;
                logic.PauseGame();
                Assert.Equal(ActionPhaseLogic.GameState.Paused, logic.gameState);
                logic.ResumePause();
                Assert.Equal(ActionPhaseLogic.GameState.ChallengeMode, logic.gameState);
                // The order matters: Paused first, then the state held before the pause.
                Assert.Equal(new[] { ActionPhaseLogic.GameState.Paused, ActionPhaseLogic.GameState.ChallengeMode }, told);
            }
            finally
            {
                logic.OnGameStateChange -= listener;
            }
        }

        [Fact]
        public void APropKnockedLooseByThePlayerIsPutBackOnceTheCarIsFarAndReArmedWhenItComesNear()
        {
            // Writes into the triggered field, so the test can check which parent raised the
            // static event.
            Action<AIM_CrashableObject_ConnectedParent> listener = parent => triggered = parent;
            AIM_CrashableObject_ConnectedParent.CrashableTriggered += listener;
            try
            {
                var props = new GameObject("Props").AddComponent<AIM_CrashableObject_ConnectedParent>();
                GameObject car = new GameObject("Car") { layer = LayerMask.NameToLayer("Player") };
                car.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
                Collider carCollider = car.AddComponent<BoxCollider>();
                GameObject go = new GameObject("Cone");
                // Kept inactive until the body, collider and prop settings are in place.
                go.SetActive(false);
                go.transform.SetParent(props.transform);
                go.transform.position = new Vector3(0f, 0f, 30f);
                Rigidbody body = go.AddComponent<Rigidbody>();
                // Kinematic at rest. The first hits below check that only the player's collider
                // frees it.
                body.isKinematic = true;
                Collider coneCollider = go.AddComponent<BoxCollider>();
                var prop = go.AddComponent<AIM_CrashableObject>();
                prop.carReference = car;
                // The layer name that marks the player. The car above was put on that layer.
                prop.playerColision_layer_name = "Player";
                prop.reposition = true;
                prop.particleEffect = go.AddComponent<ParticleSystem>();
                go.SetActive(true);
                Engine.RunFrames(1);

                Collider traffic = new GameObject("Traffic").AddComponent<BoxCollider>();
                // A collision from a collider not on the player layer leaves the cone kinematic.
                go.SendMessage("OnCollisionEnter", new Collision(traffic, Vector3.zero, Vector3.zero, null));
                Assert.True(body.isKinematic);
                // The player's hit frees the cone. It also makes the cone ignore the car's
                // collider and raises CrashableTriggered with the cone's parent.
                go.SendMessage("OnCollisionEnter", new Collision(carCollider, Vector3.zero, Vector3.zero, null));
                Assert.False(body.isKinematic);
                Assert.True(Physics.GetIgnoreCollision(coneCollider, carCollider));
                Assert.Same(props, triggered);
                Engine.RunFor(1.1f);
                // The car moved at 10 along z. After 1.1 s the cone is expected at (0, 0, 50),
                // five times the car's speed along the same axis.
                Assert.Equal(new Vector3(0f, 0f, 50f), body.velocity);

                // By about 12 s after the hit, collisions are detected again.
                Engine.RunFor(11f);
                Assert.True(body.detectCollisions);

                // The cone is moved away from its start and the car is sent 500 units off.
                // Put-back is expected only once the car is far.
                go.transform.position = new Vector3(4f, 0f, 45f);
                car.transform.position = new Vector3(500f, 0f, 0f);
                Engine.RunFor(5f);
                // Back at its start (0, 0, 30), with collisions off until the car comes near.
                Assert.Equal(new Vector3(0f, 0f, 30f), go.transform.position);
                Assert.False(body.detectCollisions);
                // Put back, it is held still where it stands until the car comes near.
                Assert.True(body.isKinematic);

                // Returning the car to the origin, 30 units from the cone, turns collisions back
                // on within 5 s.
                car.transform.position = Vector3.zero;
                Engine.RunFor(5f);
                Assert.True(body.detectCollisions);
            }
            finally
            {
                AIM_CrashableObject_ConnectedParent.CrashableTriggered -= listener;
            }
        }

        [Fact]
        public void APropWithNoConnectedParentIsPutBackOnceTheCarIsFar()
        {
            // No AIM_CrashableObject_ConnectedParent exists anywhere here, so this covers a prop
            // that puts itself back on its own.
            GameObject car = new GameObject("Car");
            GameObject cone = new GameObject("Cone");
            cone.SetActive(false);
            cone.transform.position = new Vector3(3f, 0f, 30f);
            cone.AddComponent<Rigidbody>();
            var prop = cone.AddComponent<AIM_CrashableObject>();
            prop.carReference = car;
            prop.reposition = true;
            cone.SetActive(true);
            Engine.RunFrames(1);

            // Displaced from (3, 0, 30) while the car sits 500 units away. After 5.5 s the cone is
            // back where it started.
            cone.transform.position = new Vector3(9f, 0f, 41f);
            car.transform.position = new Vector3(0f, 0f, 500f);
            Engine.RunFor(5.5f);
            Assert.Equal(new Vector3(3f, 0f, 30f), cone.transform.position);
            car.transform.position = Vector3.zero;
            // With the car back at the origin, collisions come back on.
            Engine.RunFor(5f);
            Assert.True(cone.GetComponent<Rigidbody>().detectCollisions);
        }

        [Fact]
        public void AConnectedParentHasThePlayersCollisionLayerIgnoreAllButItsPropsAndTheGround()
        {
            GameObject barrier = new GameObject("Barrier");
            barrier.SetActive(false);
            barrier.AddComponent<AIM_CrashableObject_ConnectedParent>();
            // The piece sits on the layer named by crashables_layer_name, which marks it as one of
            // the parent's props.
            GameObject piece = new GameObject("Piece") { layer = LayerMask.NameToLayer("Water") };
            piece.transform.SetParent(barrier.transform);
            Collider pieceCollider = piece.AddComponent<BoxCollider>();
            var prop = piece.AddComponent<AIM_CrashableObject>();
            prop.playerColision_layer_name = "Player";
            prop.crashables_layer_name = "Water";
            // The car is found by its Player tag. Its colliders are judged by their own layer.
            GameObject car = new GameObject("Car") { tag = "Player" };
            // Only this collider is on the player collision layer. It must ignore the plain wall
            // but not the prop or the road.
            Collider body = new GameObject("Body") { layer = LayerMask.NameToLayer("Player") }.AddComponent<BoxCollider>();
            body.transform.SetParent(car.transform);
            // The wheel stays on the default layer, so its collisions with the wall are left
            // alone.
            Collider wheel = new GameObject("Wheel").AddComponent<BoxCollider>();
            wheel.transform.SetParent(car.transform);
            Collider road = new GameObject("Road").AddComponent<BoxCollider>();
            // The Ground component marks the road, and the road keeps colliding with the player
            // layer.
            road.gameObject.AddComponent<Ground>();
            Collider wall = new GameObject("Wall").AddComponent<BoxCollider>();
            barrier.SetActive(true);
            // Two frames let the parent finish setting its ignore pairs before they are read.
            Engine.RunFrames(2);

            Assert.True(Physics.GetIgnoreCollision(body, wall));
            Assert.False(Physics.GetIgnoreCollision(body, pieceCollider));
            Assert.False(Physics.GetIgnoreCollision(body, road));
            Assert.False(Physics.GetIgnoreCollision(wheel, wall));
        }

        [Fact]
        public void ARegisteredBeaconShowsTheDistanceToItsTargetAndReportsThePlayerReachingIt()
        {
            PlayScene();
            GameObject camera = new GameObject("Camera");
            // The camera sits at the origin facing +z. Distances and front/behind below are
            // measured from it.
            camera.AddComponent<CameraController>().cam = camera.AddComponent<Camera>();
            GameObject prefab = new GameObject("Beacon");
            prefab.transform.SetParent(prefabs.transform);
            prefab.AddComponent<BoxCollider>();
            // Only triggers from this layer count as the player reaching the beacon.
            prefab.AddComponent<Beacon>().playerLayer = LayerMask.NameToLayer("Player");
            // Created with a RectTransform, as the UI elements under it need.
            var screen = new GameObject("ScreenBeacon", typeof(RectTransform)).AddComponent<ScreenBeacon>();
            screen.transform.SetParent(prefab.transform);
            screen.limits = UiChild(screen, "Limits");
            screen.beaconIconFront = UiChild(screen, "Front");
            screen.beaconIconBehind = UiChild(screen, "Behind");
            screen.beaconArrow = UiChild(screen, "Arrow");
            screen.distanceLabel = UiChild(screen, "Distance").gameObject.AddComponent<TMPro.TextMeshProUGUI>();
            screen.sprites = new[] { UiChild(screen, "Icon").gameObject.AddComponent<UnityEngine.UI.Image>() };
            var manager = new GameObject("Beacons").AddComponent<BeaconManager>();
            // beaconPrefab is a private instance field, so it is set through reflection with the
            // NonPublic and Instance flags.
            typeof(BeaconManager).GetField("beaconPrefab", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(manager, prefab);

            Transform target = new GameObject("Garage").transform;
            target.position = new Vector3(0f, 0f, 100f);
            Beacon reached = null;
            // The callback stores the beacon it is given, so the test can check that it is the
            // registered one.
            Beacon beacon = manager.RegisterNewBeacon(b => reached = b, target, true);
            beacon.gameObject.SetActive(true);
            ScreenBeacon shown = beacon.GetComponentInChildren<ScreenBeacon>();
            Engine.RunFrames(2);
            // The target is 100 units straight ahead of the camera, so the label reads "100m" and
            // the front icon shows.
            Assert.Equal("100m", shown.distanceLabel.text);
            Assert.True(shown.beaconIconFront.gameObject.activeSelf);
            Assert.False(shown.beaconIconBehind.gameObject.activeSelf);
            // Moving the target to z = -40 puts it 40 units behind the camera. The label becomes
            // "40m" and the behind icon replaces the front one.
            target.position = new Vector3(0f, 0f, -40f);
            Engine.RunFrames(1);
            Assert.Equal("40m", shown.distanceLabel.text);
            Assert.False(shown.beaconIconFront.gameObject.activeSelf);
            Assert.True(shown.beaconIconBehind.gameObject.activeSelf);

            // A collider off the player layer does not fire the callback.
            beacon.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<BoxCollider>());
            Assert.Null(reached);
            Collider player = new GameObject("Car") { layer = LayerMask.NameToLayer("Player") }.AddComponent<BoxCollider>();
            beacon.SendMessage("OnTriggerEnter", player);
            Assert.Same(beacon, reached);
            Engine.RunFrames(1);
            // Destroy is deferred to the end of the frame, and a destroyed UnityEngine.Object
            // compares equal to null through Unity's == overload. Assert.Null would check the raw
            // reference, which is still set, so it is not used here.
            Assert.True(beacon == null);
        }

        /// <summary>
        /// Passing typeof(RectTransform) to the GameObject constructor gives it a RectTransform in
        /// place of a plain Transform, which is why the cast succeeds.
        /// </summary>
        static RectTransform UiChild(Component parent, string name)
        {
            var child = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            child.SetParent(parent.transform);
            return child;
        }

        [Fact]
        public void EnteringASectorTriggerLoadsItsSceneUnloadsThePreviousOneAndSetsTheCurrentZone()
        {
            PlayScene();
            // Collects each sector scene that NewMapSectorLoaded reports, in order.
            var loaded = new System.Collections.Generic.List<Scenes>();
            Action<Scenes> listener = loaded.Add;
            LoadAdditiveSceneTrigger.NewMapSectorLoaded += listener;
            try
            {
                // Each helper trigger carries the scene to load and the zone to set.
                LoadAdditiveSceneTrigger forest = SectorTrigger(Scenes.LA_02_SceneFOREST, Zone.Forest);
                LoadAdditiveSceneTrigger desert = SectorTrigger(Scenes.LA_02_SceneDESERT, Zone.Desert);
                Engine.RunFrames(1);
                // Sector triggers react to the collider tagged Tags.PLAYER.
                Collider car = new GameObject("Car") { tag = Tags.PLAYER }.AddComponent<BoxCollider>();

                forest.SendMessage("OnTriggerEnter", car);
                Engine.RunFrames(2);
                Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("LA_02_SceneFOREST").isLoaded);
                Assert.Equal(Zone.Forest, logic.currentZone);
                // Entering the sector that is already loaded, and a non-player collider entering
                // another sector, each raise no new load. The list still holds only the forest.
                forest.SendMessage("OnTriggerEnter", car);
                desert.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<BoxCollider>());
                Engine.RunFrames(2);
                Assert.Equal(new[] { Scenes.LA_02_SceneFOREST }, loaded);

                // Entering the desert unloads the forest, loads the desert and moves the current
                // zone to it.
                desert.SendMessage("OnTriggerEnter", car);
                Engine.RunFrames(2);
                Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("LA_02_SceneFOREST").isLoaded);
                Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("LA_02_SceneDESERT").isLoaded);
                Assert.Equal(Zone.Desert, logic.currentZone);
                Assert.Equal(new[] { Scenes.LA_02_SceneFOREST, Scenes.LA_02_SceneDESERT }, loaded);

                // A sector loaded through its safety net sets the zone too.
                var net = new GameObject("SafetyNet").AddComponent<SecurityLoadAdditiveSceneTrigger>();
                // The safety net is set up like a sector trigger and is checked only for the zone
                // it sets.
                net._sceneName = Scenes.LA_02_SceneMOUNTAIN;
                net.zone = Zone.Mountain;
                net.SendMessage("OnTriggerEnter", car);
                Engine.RunFrames(2);
                Assert.Equal(Zone.Mountain, logic.currentZone);
            }
            finally
            {
                LoadAdditiveSceneTrigger.NewMapSectorLoaded -= listener;
            }
        }

        /// <summary>
        /// Names the object after the scene and gives it a trigger collider, so it can receive
        /// OnTriggerEnter.
        /// </summary>
        static LoadAdditiveSceneTrigger SectorTrigger(Scenes scene, Zone zone)
        {
            var trigger = new GameObject(scene.ToString()).AddComponent<LoadAdditiveSceneTrigger>();
            // Marked as a trigger so it overlaps the car instead of blocking it.
            trigger.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            trigger._sceneName = scene;
            trigger.zone = zone;
            return trigger;
        }

        [Fact]
        public void TheCycleRunsThroughItsStatesByTheirDurationsTurningCarLightsOnAtDuskAndHidingFlaresAtDay()
        {
            PlayScene();
            GameObject flare = new GameObject("Flare");
            flare.AddComponent<DisableFlareIfDay>();
            GameObject car = new GameObject("Car");
            // Inactive while frontLights is assigned, so the car status starts with its lights
            // object set. The lights are off before the cycle starts.
            car.SetActive(false);
            var status = car.AddComponent<CarStatus_ActionPhase>();
            status.frontLights = new GameObject("FrontLights");
            car.SetActive(true);
            Engine.RunFrames(1);
            Assert.False(status.frontLights.activeSelf);

            GameObject clock = new GameObject("Time");
            clock.SetActive(false);
            logic.aim_time = clock.AddComponent<AIM_Time>();
            // Durations in seconds for Day, DayToNight, Night and NightToDay in turn: 10, 2, 10
            // and 2, a 24 s cycle.
            logic.aim_time.statesDuration = new[] { 10f, 2f, 10f, 2f };
            var told = new System.Collections.Generic.List<DayNightManager.DayNightState>();
            // Records each state change in order. The first entry is DayToNight, so the starting
            // Day is not reported.
            logic.aim_time.onCycleChanged += told.Add;
            clock.SetActive(true);
            var text = new GameObject("CycleText").AddComponent<UIDayNightStateText>();
            text.cycle_text = text.gameObject.AddComponent<UnityEngine.UI.Text>();
            // Counting from the clock's activation, 9 s falls in the first 10 s Day.
            Engine.RunFor(9f);
            Assert.Equal(DayNightManager.DayNightState.Day, DayNightManager.GetState());
            // 10.5 s falls in the 10–12 s DayToNight, and the car's front lights turn on.
            Engine.RunFor(1.5f);
            Assert.Equal(DayNightManager.DayNightState.DayToNight, DayNightManager.GetState());
            Assert.True(status.frontLights.activeSelf);
            // 22.5 s falls in NightToDay, which runs from 22 to 24 s (10 + 2 + 10 = 22). The
            // lights are off again but the flare is still shown.
            Engine.RunFor(12f);
            Assert.Equal(DayNightManager.DayNightState.NightToDay, DayNightManager.GetState());
            Assert.False(status.frontLights.activeSelf);
            Assert.True(flare.activeSelf);
            // 24.5 s is past the 24 s cycle, so it is Day again and the flare is hidden.
            Engine.RunFor(2f);
            Assert.Equal(DayNightManager.DayNightState.Day, DayNightManager.GetState());
            Assert.False(flare.activeSelf);
            Assert.Equal(new[] { DayNightManager.DayNightState.DayToNight, DayNightManager.DayNightState.Night, DayNightManager.DayNightState.NightToDay, DayNightManager.DayNightState.Day }, told);
            // The state text shows the name of the current state.
            Engine.RunFor(1f);
            Assert.Equal("Day", text.cycle_text.text);
        }

        [Fact]
        public void TheHDCycleRunsThroughItsEightStatesAndItsTextFadesTheNewStateInThenOut()
        {
            PlayScene();
            GameObject clock = new GameObject("Time");
            clock.SetActive(false);
            logic.aim_time = clock.AddComponent<AIM_Time>();
            // 1000 s per state, so within the roughly 37 s this test runs, the AIM_Time cycle
            // never leaves its first state.
            logic.aim_time.statesDuration = new[] { 1000f, 1000f, 1000f, 1000f };
            var cycle = clock.AddComponent<DayNightManagerHD>();
            cycle.stateDuration = 4f;
            var text = new GameObject("CycleText").AddComponent<UIDayNightStateText>();
            text.cycle_text = text.gameObject.AddComponent<UnityEngine.UI.Text>();
            clock.SetActive(true);
            // Puts the HD cycle back at its start, so the timings below count from here.
            DayNightManagerHD.ResetState();

            // With 4 s per state, 4.3 s is just into the second state, DayToAfternoon.
            Engine.RunFor(4.3f);
            Assert.Equal(DayNightManagerHD.DayNightState.DayToAfternoon, DayNightManagerHD.situation);
            // 0.45 s later the text shows the new state's name, with its alpha part way through
            // the fade (between 0.2 and 0.8).
            Engine.RunFor(0.45f);
            Assert.Equal("DayToAfternoon", text.cycle_text.text);
            Assert.InRange(text.cycle_text.color.a, 0.2f, 0.8f);
            // A further 3 s and the text has faded fully out to alpha 0.
            Engine.RunFor(3f);
            Assert.Equal(0f, text.cycle_text.color.a);

            // A forced Night holds. After 10 s, which would be more than two 4 s states, the state
            // is still Night.
            cycle.ForceCycle(DayNightManagerHD.ForceCycleState.Night);
            Engine.RunFor(10f);
            Assert.Equal(DayNightManagerHD.DayNightState.Night, DayNightManagerHD.GetState());
            cycle.RestoreDayNightCicle();
            // After the restore, one 4 s state later the cycle has moved on to NightToSunrise.
            Engine.RunFor(4f);
            Assert.Equal(DayNightManagerHD.DayNightState.NightToSunrise, DayNightManagerHD.GetState());
            // 12 s, three more 4 s states, brings the cycle back to Day.
            Engine.RunFor(12f);
            Assert.Equal(DayNightManagerHD.DayNightState.Day, DayNightManagerHD.GetState());
        }

        [Fact]
        public void TheLightmapSwitcherGivesEachRendererItsPhaseLightmapsFollowsTheCycleAndEndsTheLoading()
        {
            // The game scene is loaded first so the switcher's objects are made in it.
            UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.LV_02Game.ToString());
            GameObject world = new GameObject("World");
            world.SetActive(false);
            var switcher = world.AddComponent<LightMapGlobalSwitcherHD>();
            // Two 1×1 textures per phase, one for each lightmap index from 0 to 1.
            Texture2D[] Maps() => new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
            switcher.nightLightmapColor = Maps();
            switcher.afternoon_LightmapColor = Maps();
            switcher.sunrise_LightmapColor = Maps();
            GameObject house = new GameObject("House");
            house.transform.SetParent(world.transform);
            house.AddComponent<LightingReference>();
            Renderer renderer = house.AddComponent<MeshRenderer>();
            // Index 1 is expected to receive the second texture of each phase.
            renderer.lightmapIndex = 1;
            switcher.dayLightmapObjects = world;
            // A mask with only bit 4 set. The renderer under dayLightmapObjects is expected to end
            // up on layer 4.
            switcher.envLightLayer = 1 << 4;
            Light sun = new GameObject("Sun").AddComponent<Light>();
            switcher.envLightsSettings = new LightsReferences
            {
                lights = new[] { sun },
                lighstColors = new[] { Color.white, Color.black },
                lighstIntensities = new[] { 1f, 0.2f },
                lightsBounceIntensities = new[] { 1f, 0f },
                rotationA = new GameObject("A").transform,
                rotationB = new GameObject("B").transform,
            };
            var loading = new GameObject("Loading").AddComponent<LV_LoadingManager>();
            loading.parent = new GameObject("LoadingView");
            GameObject clock = new GameObject("DayNight");
            clock.SetActive(false);
            // 3 s per state. Together with the single NextState below, this sets the state reached
            // by the time checks at the end.
            clock.AddComponent<DayNightManagerHD>().stateDuration = 3f;
            clock.SetActive(true);
            DayNightManagerHD.NextState();
            world.SetActive(true);
            Engine.RunFrames(2);

            // The per-phase lightmaps are handed to the renderer through its property block, not
            // its material.
            var block = new MaterialPropertyBlock();
            renderer.GetPropertyBlock(block);
            Assert.Same(switcher.nightLightmapColor[1], block.GetTexture(Shader.PropertyToID("_NightLM")));
            Assert.Same(switcher.sunrise_LightmapColor[1], block.GetTexture(Shader.PropertyToID("_SunriseLM")));
            Assert.Equal(2, switcher.nightLightmapColor.Length);
            Assert.Equal(4, house.layer);
            // The sun takes the second of its two colors, black, after setup.
            Assert.Equal(Color.black, sun.color);
            // The switcher hides the loading view once it has finished.
            Assert.False(loading.parent.activeSelf);
            Assert.Equal(DayNightManagerHD.DayNightState.Day, DayNightManagerHD.GetState());

            // An additive sector unloaded before a later one: the later one's lightmaps move back to its place.
            UnityEngine.SceneManagement.SceneManager.LoadScene("SectorA", UnityEngine.SceneManagement.LoadSceneMode.Additive);
            UnityEngine.SceneManagement.SceneManager.LoadScene("SectorB", UnityEngine.SceneManagement.LoadSceneMode.Additive);
            var sectorA = UnityEngine.SceneManagement.SceneManager.GetSceneByName("SectorA");
            var sectorB = UnityEngine.SceneManagement.SceneManager.GetSceneByName("SectorB");
            // AddLightMaps returns the index at which a sector's maps start. The base scene holds
            // 2 maps, so sector A starts at 2.
            Assert.Equal(2, switcher.AddLightMaps(sectorA, Maps(), Maps(), Maps()));
            // Sector B comes after A's two maps, so it starts at 4.
            Assert.Equal(4, switcher.AddLightMaps(sectorB, Maps(), Maps(), Maps()));
            Texture2D sectorBNight = switcher.nightLightmapColor[4];
            // Removes A's 2 maps from offset 2. B's maps, first at 4, must then be found at the
            // offset the switcher now reports for B.
            switcher.RemoveLightMaps(sectorA, 2, 2);
            Assert.Same(sectorBNight, switcher.nightLightmapColor[switcher.GetLightmapIndexOffset(sectorB)]);

            // 6.2 s at 3 s per state reaches Afternoon. The switcher's afternoon flag is set and
            // its day flag cleared.
            Engine.RunFor(6.2f);
            Assert.Equal(DayNightManagerHD.DayNightState.Afternoon, DayNightManagerHD.GetState());
            Assert.True(switcher.afternoon);
            Assert.False(switcher.day);
        }

        [Fact]
        public void ACarHittingABreakablePropBurstsItAlongTheHitBySpeedWithItsSoundAndASpawnFarAwayMakesItWhole()
        {
            var sounds = new GameObject("PropSounds").AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_SoundEventHandler>();
            sounds.impactSource = sounds.gameObject.AddComponent<AudioSource>();
            GameObject fence = new GameObject("Fence");
            // The fence and its parts stay inactive until the breakable behaviour has all its
            // references.
            fence.SetActive(false);
            fence.transform.position = new Vector3(200f, 0f, 0f);
            GameObject upper = new GameObject("Upper");
            upper.transform.SetParent(fence.transform, false);
            GameObject broken = new GameObject("Broken");
            broken.transform.SetParent(fence.transform, false);
            GameObject dust = new GameObject("Dust");
            dust.transform.SetParent(fence.transform, false);
            var emitter = dust.AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.ParticleVisualsSetting>();
            emitter.particleSystem = dust.AddComponent<ParticleSystem>();
            // The pitch range 0.9–1.1 is what the impact sound's pitch is checked against below.
            emitter.soundConfiguration = new DRATAVIO.VALVAREX.Gameplay.HitableElements.BreakablePropSoundConfiguration { clip = new AudioClip(), MinMaxVolume = new Vector2(0.5f, 1f), MinMaxPitch = new Vector2(0.9f, 1.1f) };
            var prop = fence.AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_BreakableObjectBehaviour>();
            prop.myCollider = upper.AddComponent<BoxCollider>();
            prop.body = broken;
            prop.particles = new[] { emitter };
            prop.particleSystemParent = new GameObject("Gameplay_Elements").transform;
            prop.autoRespawn = true;
            fence.SetActive(true);
            // The play scene is built after the fence, so the player car's spawn comes later, at
            // (10, 0, 20). That is about 191 units from the fence at (200, 0, 0).
            PlayScene();

            GameObject car = new GameObject("Car");
            GameObject proxy = new GameObject("Proxy");
            proxy.transform.SetParent(car.transform);
            proxy.AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_SurfaceDetector>();
            GameObject narrow = new GameObject("NarrowPhase") { tag = "ExplodableProp" };
            narrow.transform.SetParent(proxy.transform);
            // Just in front of the fence, 2 units back along z.
            narrow.transform.position = new Vector3(200f, 0f, -2f);
            // 100 km/h divided by 3.6 gives about 27.8 m/s, moving along +z into the fence.
            narrow.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 100f / 3.6f);
            Collider hitting = narrow.AddComponent<BoxCollider>();
            Assert.False(broken.activeSelf);

            // The hitting collider is tagged ExplodableProp and sits under a surface detector. The
            // fence bursts at once, with no frame run in between.
            fence.SendMessage("OnTriggerEnter", hitting);
            Assert.True(broken.activeSelf);
            Assert.True(emitter.particleSystem.isPlaying);
            // The particles are aimed along +z, the direction of the hitting body's velocity.
            Assert.Equal(new Vector3(0f, 0f, 1f), new Vector3(emitter.particleSystem.velocityOverLifetime.x.constantMax, emitter.particleSystem.velocityOverLifetime.y.constantMax, emitter.particleSystem.velocityOverLifetime.z.constantMax));
            Assert.True(sounds.impactSource.isPlaying);
            Assert.InRange(sounds.impactSource.pitch, 0.9f, 1.1f);

            // Spawning the player car far from the fence makes it whole again and stops its
            // particles.
            RunUntil(() => logic.PlayerCar != null);
            Assert.False(broken.activeSelf);
            Assert.False(emitter.particleSystem.isPlaying);
        }

        [Fact]
        public void APropSoundsOnceOnItsFirstHitByABodyUntilItIsReset()
        {
            var sounds = new GameObject("PropSounds").AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_SoundEventHandler>();
            sounds.impactSource = sounds.gameObject.AddComponent<AudioSource>();
            var prop = new GameObject("Sign").AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_SoundBreakableObject>();
            // Volume and pitch ranges of exactly 1, so the sound plays without random variation.
            prop.soundConfiguration = new DRATAVIO.VALVAREX.Gameplay.HitableElements.BreakablePropSoundConfiguration { clip = new AudioClip(), MinMaxVolume = Vector2.one, MinMaxPitch = Vector2.one };
            Engine.RunFrames(1);
            Collider car = new GameObject("Car").AddComponent<BoxCollider>();
            car.gameObject.AddComponent<Rigidbody>();

            prop.SendMessage("OnTriggerEnter", car);
            Assert.True(sounds.impactSource.isPlaying);
            // Stopped by hand so the next check can tell whether the second hit starts it again.
            sounds.impactSource.Stop();
            prop.SendMessage("OnTriggerEnter", car);
            Assert.False(sounds.impactSource.isPlaying);
            // Reset re-arms the prop, and the next hit sounds again.
            prop.Reset();
            prop.SendMessage("OnTriggerEnter", car);
            Assert.True(sounds.impactSource.isPlaying);
        }

        [Fact]
        public void TheDayNightSwitcherGivesEachRendererItsNightLightmapWithAnAdditiveScenesAfterItsOwnAndForcesDayUntilRestored()
        {
            // Gives a fresh renderer the lightmap index under test.
            static Renderer Lightmapped(int index)
            {
                Renderer renderer = new GameObject("Lit" + index).AddComponent<MeshRenderer>();
                renderer.lightmapIndex = index;
                return renderer;
            }
            // Reads the night lightmap the switcher put on the renderer through its property
            // block.
            Texture NightOf(Renderer renderer)
            {
                var block = new MaterialPropertyBlock();
                renderer.GetPropertyBlock(block);
                return block.GetTexture(Shader.PropertyToID("_NightLM"));
            }
            GameObject city = new GameObject("City");
            city.SetActive(false);
            var switcher = city.AddComponent<LightMapGlobalSwitcher>();
            // The base scene has 2 night maps. Additive scenes add theirs after index 1.
            switcher.nightLightmapColor = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
            switcher.lerpDayNight = 0.25f;
            Renderer house = Lightmapped(1);
            city.SetActive(true);
            Engine.RunFrames(1);
            // The house uses index 1 and gets the base scene's second night map. Setup also
            // publishes lerpDayNight as a global shader value.
            Assert.Same(switcher.nightLightmapColor[1], NightOf(house));
            Assert.Equal(0.25f, Shader.GetGlobalFloat("_LerpDayNight"));

            GameObject sector = new GameObject("Sector");
            sector.SetActive(false);
            var additive = sector.AddComponent<LightMapGlobalSwitcher>();
            additive.sceneIsAdditive = true;
            additive.nightLightmapColor = new[] { new Texture2D(1, 1) };
            // Index 2 is the first slot after the base scene's 2 maps. It takes the additive
            // sector's first map, while the house keeps its own.
            Renderer barn = Lightmapped(2);
            sector.SetActive(true);
            Engine.RunFrames(1);
            Assert.Same(additive.nightLightmapColor[0], NightOf(barn));
            Assert.Same(switcher.nightLightmapColor[1], NightOf(house));
            GameObject later = new GameObject("LaterSector");
            later.SetActive(false);
            var laterAdditive = later.AddComponent<LightMapGlobalSwitcher>();
            laterAdditive.sceneIsAdditive = true;
            // Loaded after the first sector, so its 2 maps follow the first sector's 1 map.
            laterAdditive.nightLightmapColor = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
            later.SetActive(true);
            Engine.RunFrames(1);
            // Destroying the first sector removes its map at index 2. The later sector's first map
            // moves down to take that slot.
            UnityEngine.Object.Destroy(sector);
            Engine.RunFrames(1);
            Assert.Same(laterAdditive.nightLightmapColor[0], switcher.nightLightmapColor[2]);
            // The later sector, unloaded after it, takes out its own lightmaps.
            UnityEngine.Object.Destroy(later);
            Engine.RunFrames(1);
            Assert.Equal(2, switcher.nightLightmapColor.Length);

            // Forcing day sets the global blend to 0. Restoring puts back the 0.25 from before.
            switcher.ForceDay();
            Assert.Equal(0f, Shader.GetGlobalFloat("_LerpDayNight"));
            switcher.RestoreDayNightCicle();
            Assert.Equal(0.25f, Shader.GetGlobalFloat("_LerpDayNight"));
        }

        [Fact]
        public void ABrokenPropIsPutBackWholeNearItsPlaceOnceTheCarIsFarWithItsHitCollidersOff()
        {
            GameObject car = new GameObject("Car");
            GameObject prop = new GameObject("Fence");
            prop.SetActive(false);
            prop.transform.position = new Vector3(10f, 0f, 10f);
            GameObject body = new GameObject("Body");
            body.transform.SetParent(prop.transform);
            var reposition = prop.AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.DRATAVIO_RepositionItemBehaviour>();
            reposition.carReference = car;
            var hitColliders = prop.AddComponent<DRATAVIO.VALVAREX.Gameplay.HitableElements.AIM_ActivateCollidersOnHit>();
            // The collider that turns on when the prop is hit. When the prop is put back, it must
            // be off again.
            hitColliders.collidersToActivate = new Collider[] { prop.AddComponent<BoxCollider>() };
            reposition.activateColliersOnHit = hitColliders;
            prop.SetActive(true);

            // The prop is shown as broken, with its body hidden, and moved away from its place.
            body.SetActive(false);
            prop.transform.position = new Vector3(30f, -5f, 60f);
            // The car is still at the origin, so after 4.5 s the prop has not been put back.
            Engine.RunFor(4.5f);
            Assert.False(body.activeSelf);

            // With the car 200 units off along z, the prop is put back whole within 4 s and its
            // hit colliders are disabled.
            car.transform.position = new Vector3(0f, 0f, 200f);
            Engine.RunFor(4f);
            Assert.True(body.activeSelf);
            Assert.False(hitColliders.collidersToActivate[0].enabled);
            Vector3 back = prop.transform.position;
            // x goes back to 10 exactly and y is set to 2.45. Only z may land anywhere within 4.8
            // units of 10.
            Assert.Equal((10f, 2.45f), (back.x, back.y));
            Assert.InRange(back.z, 10f - 4.8f, 10f + 4.8f);
        }

        [Fact]
        public void TheLocalPlayersCarInTheAirportShowsTheWrongWayWarningUntilItsLastColliderLeaves()
        {
            var hud = new GameObject("DrivingHud").AddComponent<AIM_DrivingHud>();
            hud.wrongWayHud = new GameObject("WrongWay");
            // The warning starts hidden. Each check below reads whether it is shown.
            hud.wrongWayHud.SetActive(false);
            GameObject airport = new GameObject("Airport");
            airport.AddComponent<BoxCollider>().isTrigger = true;
            airport.AddComponent<AirportTrigger>();
            airport.AddComponent<AirportTriggerSender>();
            GameObject car = new GameObject("Car");
            car.AddComponent<VehicleParent>();
            car.AddComponent<Mirror.NetworkIdentity>();
            car.AddComponent<AIM_Car>().player = new GameObject("Player").AddComponent<NetworkAimPlayer>();
            GameObject chassis = new GameObject("Chassis");
            chassis.transform.SetParent(car.transform);
            chassis.AddComponent<VehicleController>();
            Collider body = chassis.AddComponent<BoxCollider>();
            Collider wheel = new GameObject("Wheel").AddComponent<BoxCollider>();
            wheel.transform.SetParent(chassis.transform);

            // Two colliders of one car go in. The warning stays on until both have left.
            airport.SendMessage("OnTriggerEnter", body);
            airport.SendMessage("OnTriggerEnter", wheel);
            Assert.True(hud.wrongWayHud.activeSelf);
            // After only the body leaves, the warning is still shown two frames later.
            airport.SendMessage("OnTriggerExit", body);
            Engine.RunFrames(2);
            Assert.True(hud.wrongWayHud.activeSelf);
            // The last of the car's colliders leaves, and the warning goes off.
            airport.SendMessage("OnTriggerExit", wheel);
            Engine.RunFrames(2);
            Assert.False(hud.wrongWayHud.activeSelf);

            // A traffic car inside before the player's car, or coming in after it, changes neither.
            Collider traffic = new GameObject("Traffic", typeof(VehicleController)).AddComponent<BoxCollider>();
            airport.SendMessage("OnTriggerEnter", traffic);
            airport.SendMessage("OnTriggerEnter", body);
            Assert.True(hud.wrongWayHud.activeSelf);
            airport.SendMessage("OnTriggerExit", traffic);
            // The traffic car leaving and coming back while the player's car is inside does not
            // change the warning. It goes off only when the player's body leaves.
            airport.SendMessage("OnTriggerEnter", traffic);
            airport.SendMessage("OnTriggerExit", body);
            airport.SendMessage("OnTriggerExit", traffic);
            Engine.RunFrames(2);
            Assert.False(hud.wrongWayHud.activeSelf);
        }

        [Fact]
        public void TheCarEnteringAScenerySpawnerMakesItsSegmentInPlaceOfItsFarStandInAndLeavingRemovesIt()
        {
            GameObject prefabHolder = new GameObject("Assets");
            // The bridge prefab sits under an inactive holder, so it is never live in the scene.
            prefabHolder.SetActive(false);
            GameObject bridge = new GameObject("Bridge");
            bridge.transform.SetParent(prefabHolder.transform);
            var spawner = new GameObject("Spawner").AddComponent<DLS_ScenerySpawner>();
            spawner.PlaceableObject = bridge;
            spawner.PositionObject = new GameObject("Place").transform;
            spawner.PositionObject.position = new Vector3(5f, 0f, 80f);
            spawner.LOD3_Reference = new GameObject("BridgeLOD3");
            Collider car = new GameObject("Car") { tag = Tags.PLAYER }.AddComponent<BoxCollider>();

            spawner.SendMessage("OnTriggerEnter", car);
            // A second entry while the car is already inside makes no second copy. Exactly one
            // clone is expected.
            spawner.SendMessage("OnTriggerEnter", car);
            // FindObjectsOfType returns only active objects, so the count is of live bridge
            // copies.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "Bridge(Clone)");
            Assert.Equal(new Vector3(5f, 0f, 80f), GameObject.Find("Bridge(Clone)").transform.position);
            Assert.False(spawner.LOD3_Reference.activeSelf);
            spawner.SendMessage("OnTriggerExit", car);
            // Destroy takes effect at the end of the frame, so one frame is run before the copy is
            // checked to be gone.
            Engine.RunFrames(1);
            Assert.Null(GameObject.Find("Bridge(Clone)"));
            Assert.True(spawner.LOD3_Reference.activeSelf);
        }

        [Fact]
        public void ConnectedPiecesArePutBackEachAtItsOwnPlaceWithItsOwnDrag()
        {
            GameObject car = new GameObject("Car");
            GameObject barrier = new GameObject("Barrier");
            barrier.SetActive(false);
            barrier.AddComponent<AIM_CrashableObject_ConnectedParent>();
            var pieces = new AIM_CrashableObject_Connected[2];
            for (int i = 0; i < pieces.Length; i++)
            {
                GameObject piece = new GameObject("Piece" + i);
                piece.transform.SetParent(barrier.transform);
                // Piece 0 starts at (0, 0, 30) with drag 1, and piece 1 at (2, 0, 30) with drag 2.
                piece.transform.position = new Vector3(i * 2f, 0f, 30f);
                piece.AddComponent<Rigidbody>().drag = i + 1f;
                piece.AddComponent<BoxCollider>();
                pieces[i] = piece.AddComponent<AIM_CrashableObject_Connected>();
                pieces[i].COM = piece.transform;
                pieces[i].carReference = car;
                pieces[i].reposition = true;
            }
            barrier.SetActive(true);
            Engine.RunFrames(1);

            foreach (AIM_CrashableObject_Connected piece in pieces)
            {
                // Each piece is moved by (7, 0, 9) and has its drag raised to 100. Each is
                // expected back at its own start with its own drag.
                piece.transform.position += new Vector3(7f, 0f, 9f);
                piece.GetComponent<Rigidbody>().drag = 100f;
            }
            // The car goes 500 units off, so the pieces are put back within 5.5 s.
            car.transform.position = new Vector3(0f, 0f, 500f);
            Engine.RunFor(5.5f);
            for (int i = 0; i < pieces.Length; i++)
            {
                Assert.Equal(new Vector3(i * 2f, 0f, 30f), pieces[i].transform.position);
                Assert.Equal(i + 1f, pieces[i].GetComponent<Rigidbody>().drag);
                Assert.True(pieces[i].GetComponent<Rigidbody>().isKinematic);
            }
        }

        [Fact]
        public void ModuleSetupListsEveryProfileModuleAndDropsEntriesWhoseTypeIsGone()
        {
            var setup = ScriptableObject.CreateInstance<ModuleSetup>();
            // A single entry whose SerializableType has no type set.
            setup.fullModuleConfiguration = new System.Collections.Generic.List<ModuleSetup.ModuleConf> { new ModuleSetup.ModuleConf { moduleType = new SerializableType() } };
            setup.Init();
            Assert.Contains(setup.fullModuleConfiguration, conf => conf.moduleType.type == typeof(FogModule));
            // The check calls IsSubclassOf on each entry's type. It passes only if the typeless
            // entry has been dropped and every entry left names a ProfileModule subclass.
            Assert.All(setup.fullModuleConfiguration, conf => Assert.True(conf.moduleType.type.IsSubclassOf(typeof(ProfileModule))));
        }

        [Fact]
        public void ACinematicTriggerTellsOfThePlayerCarUntilItIsVisited()
        {
            var told = new System.Collections.Generic.List<CinematicTrigger>();
            Action<CinematicTrigger> listener = told.Add;
            CinematicTrigger.OnCarTrigger += listener;
            try
            {
                GameObject point = new GameObject("RoadPoint");
                Collider area = point.AddComponent<BoxCollider>();
                var trigger = point.AddComponent<CinematicTrigger>();
                Engine.RunFrames(1);
                Collider car = new GameObject("Car") { tag = Tags.PLAYER }.AddComponent<BoxCollider>();

                // A collider without the player tag raises no event. Only the tagged car does,
                // once.
                trigger.SendMessage("OnTriggerEnter", new GameObject("Traffic").AddComponent<BoxCollider>());
                trigger.SendMessage("OnTriggerEnter", car);
                Assert.Equal(new[] { trigger }, told);
                // Once the trigger is marked visited, the car entering again raises nothing and
                // the trigger's collider is turned off.
                trigger.TriggerVisited();
                trigger.SendMessage("OnTriggerEnter", car);
                Assert.Single(told);
                Assert.False(area.enabled);
            }
            finally
            {
                CinematicTrigger.OnCarTrigger -= listener;
            }
        }

        /// <summary>
        /// Set by the CrashableTriggered listener in the crashable-prop test, so it can be compared
        /// with the parent that raised the event.
        /// </summary>
        AIM_CrashableObject_ConnectedParent triggered;
    }
}
