/*
 * Checks the player car's systems in a running game: input, cameras, dashboard, lights, nitro,
 * driving aids, terrain, effects, sounds, distance tracking, thumbnails and shader projectors.
 * Most tests call PlayScene first, which waits for Managers to finish initializing and then builds
 * a player car and an ActionPhaseLogic into the shared car and logic fields. Unit, camera-use and
 * distance results are read from and written to ManagerDAO.Instance.PlayerInfo. Objects whose
 * fields must be set before Awake or OnEnable are built inactive and switched on last. The static
 * camera event and the held key are undone in finally blocks.
 */
using BrireVio.Utils;
using EVP;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class VehicleTests : EngineTest
    {
        /// <summary>
        /// Set by PlayScene, or by the tests that build their scene themselves.
        /// </summary>
        ActionPhaseLogic logic;
        GameObject car;

        // The booted game and a play scene whose player car stands in it, as the scene holds it.
        void PlayScene()
        {
            Managers boot = Managers.Instance;
            // The tests below read ManagerDAO, so nothing is built until the game reports itself
            // initialized.
            RunUntil(() => boot.IsInitialized);
            car = new GameObject("car_000_PlayerCar");
            car.AddComponent<Rigidbody>();
            car.AddComponent<AIM_VehicleControllerCustom>();
            car.AddComponent<AIM_CarInput>();
            // An empty wheel list rather than null; the skidding test builds its own car with four
            // watched wheels.
            car.AddComponent<CarStatus_ActionPhase>().wheelCollidersToWatch = new WheelCollider[0];
            // Added last, after the player car exists.
            logic = new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
        }

        [Fact]
        public void OnScreenControlsDriveThePlayerCar()
        {
            PlayScene();
            CarInputManager controls = new GameObject("Controls").AddComponent<CarInputManager>();
            VehicleController vehicle = car.GetComponent<VehicleController>();

            // Five frames let the on-screen inputs reach the vehicle controller.
            controls.ThrottleInput(1f);
            controls.SteerInput(-0.5f);
            Engine.RunFrames(5);
            Assert.Equal(1f, vehicle.accelInput);
            Assert.Equal(-0.5f, vehicle.steerInput);
            Assert.Equal(0f, vehicle.brakeInput);

            controls.ThrottleInput(0f);
            controls.BrakeInput(1f);
            controls.HandBrakeInput(1f);
            Engine.RunFrames(5);
            // With throttle 0 and brake 1, accelInput reads -1 and brakeInput reads 1.
            Assert.Equal(-1f, vehicle.accelInput);
            Assert.Equal(1f, vehicle.brakeInput);
        }

        [Fact]
        public void CyclingTheCarsCamerasShowsTheCabinFromInsideAndKeepsTheViewInThePlayerRecord()
        {
            PlayScene();
            var status = car.GetComponent<CarStatus_ActionPhase>();
            // Builds one camera entry with its own camera object named after the view; only the
            // interior entry asks for the interior to render.
            CamerasConfiguration View(GameplayCameraView view, bool interior) => new CamerasConfiguration { cameraView = view, shouldRenterInterior = interior, cameraRef = new GameObject(view.ToString()) };
            status.GameplayCameras = new[] { View(GameplayCameraView.ThirdPersonCamera, false), View(GameplayCameraView.InteriorCamera, true) };
            status.InteriorMesh = new GameObject("Interior");
            status.ExteriorMesh = new GameObject("Exterior");
            GameObject shown = null;
            // Records the last camera the static event announced.
            System.Action<GameObject> listener = camera => shown = camera;
            CarStatus_ActionPhase.OnCameraChanged += listener;
            try
            {
                Engine.RunFrames(1);
                // On the first frame the third-person camera is announced and the exterior body is
                // shown.
                Assert.Same(status.GameplayCameras[0].cameraRef, shown);
                Assert.True(status.ExteriorMesh.activeSelf);

                // Cycling to the interior announces its camera, switches the previous camera
                // object off, swaps the exterior mesh for the cabin mesh and records interior use
                // in the player record.
                status.CicleTroughCameras();
                Assert.Same(status.GameplayCameras[1].cameraRef, shown);
                Assert.False(status.GameplayCameras[0].cameraRef.activeSelf);
                Assert.True(status.InteriorMesh.activeSelf);
                Assert.False(status.ExteriorMesh.activeSelf);
                Assert.Equal(ManagerAnalytics.Camera_Use.interior, ManagerDAO.Instance.PlayerInfo.cameraUse);

                // With two entries, a second cycle wraps back to third person, and the record
                // returns to exterior.
                status.CicleTroughCameras();
                Assert.Equal(ManagerAnalytics.Camera_Use.exterior, ManagerDAO.Instance.PlayerInfo.cameraUse);
            }
            finally
            {
                // Removed whatever the outcome, because the event is static and would otherwise
                // keep calling this test's listener in later tests.
                CarStatus_ActionPhase.OnCameraChanged -= listener;
            }
        }

        [Fact]
        public void TheTestDrivesKeyboardInputDrivesTheCar()
        {
            GameObject testCar = new GameObject("TestCar");
            testCar.AddComponent<Rigidbody>();
            VehicleController vehicle = testCar.AddComponent<AIM_VehicleControllerCustom>();
            var keys = testCar.AddComponent<DRATAVIO_CarInput_Edys>();
            // Keyboard axes and space are set straight on the input component; three frames pass
            // them to the controller.
            keys.verticalValue = 0.8f;
            keys.horizontalValue = 0.3f;
            keys.spaceValue = true;
            Engine.RunFrames(3);
            // Space maps to a full brake of 1.
            Assert.Equal((0.8f, 0.3f, 1f), (vehicle.accelInput, vehicle.steerInput, vehicle.brakeInput));
        }

        /// <summary>
        /// Creates a fresh object carrying only the one component; it supplies the dashboard's
        /// labels and rpm slider.
        /// </summary>
        static T Label<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

        [Fact]
        public void TheDashboardShowsSpeedGearRevsAndOdometerInThePlayersUnits()
        {
            PlayScene();
            GameObject hud = new GameObject("Dashboard");
            // Inactive while the labels are assigned, so the dashboard enables with all of them
            // set.
            hud.SetActive(false);
            var dashboard = hud.AddComponent<AIM_CarDashboard_TextMeshPro>();
            dashboard.speedLabel_KM_1 = Label<TextMeshProUGUI>("Speed1");
            dashboard.speedLabel_KM_2 = Label<TextMeshProUGUI>("Speed2");
            dashboard.speedLabel_KM_3 = Label<TextMeshProUGUI>("Speed3");
            dashboard.speedUnitLabel = Label<TextMeshProUGUI>("SpeedUnit");
            dashboard.gearLabel = Label<TextMeshProUGUI>("Gear");
            dashboard.odometerLabel = Label<TextMeshProUGUI>("Odometer");
            dashboard.odometerUnitLabel = Label<TextMeshProUGUI>("OdometerUnit");
            dashboard.rpmSlider = Label<Slider>("Rpm");
            dashboard.BaseColor = Color.white;
            dashboard.DisabledColor = Color.gray;
            // 1500 m reads 1.5 on the odometer in the default metric units.
            ManagerDAO.Instance.PlayerInfo.totalMetersDriven = 1500f;
            hud.SetActive(true);

            Engine.RunFrames(3);
            // At rest: neutral gear, a last speed digit of 0, and the unused second digit shown
            // grey.
            Assert.Equal("N", dashboard.gearLabel.text);
            Assert.Equal("0", dashboard.speedLabel_KM_3.text);
            Assert.Equal(Color.gray, dashboard.speedLabel_KM_2.color);
            Assert.Equal("1.5", dashboard.odometerLabel.text);

            // 20 m/s forward: 72 km/h, the second of five gears over 55 m/s, most of the way through it.
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 20f);
            Engine.RunFrames(3);
            // 72 km/h is spread one digit per label with a leading zero; the leading digit is grey
            // and the 7 is white.
            Assert.Equal(new[] { "0", "7", "2" }, new[] { dashboard.speedLabel_KM_1.text, dashboard.speedLabel_KM_2.text, dashboard.speedLabel_KM_3.text });
            Assert.Equal(Color.gray, dashboard.speedLabel_KM_1.color);
            Assert.Equal(Color.white, dashboard.speedLabel_KM_2.color);
            Assert.Equal("2", dashboard.gearLabel.text);
            // Five gears over 55 m/s give 11 m/s each; second gear covers 11..22, and 20 is 9 of
            // its 11 into it.
            Assert.Equal(9f / 11f, dashboard.rpmSlider.value, 3);
            Assert.Equal("Km/H", dashboard.speedUnitLabel.text);

            // Imperial: 20 m/s is about 44.7 mph, shown ending in 5, and 1500 m is about 0.93 mi,
            // shown as 0.9.
            ManagerDAO.Instance.PlayerInfo.units = UnitSystem.Imperial;
            Engine.RunFrames(2);
            Assert.Equal("5", dashboard.speedLabel_KM_3.text);
            Assert.Equal("Mp/H", dashboard.speedUnitLabel.text);
            Assert.Equal(("0.9", "Mi"), (dashboard.odometerLabel.text, dashboard.odometerUnitLabel.text));

            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, -3f);
            Engine.RunFrames(3);
            // Moving backward at 3 m/s shows R.
            Assert.Equal("R", dashboard.gearLabel.text);
        }

        /// <summary>
        /// Adds a child under the car with a renderer and material, then the light component; the
        /// light test reads that renderer's enabled flag.
        /// </summary>
        static T Part<T>(GameObject car, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(car.transform);
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
            return go.AddComponent<T>();
        }

        [Fact]
        public void TheCarsFlaresAndCabinLightFollowItsLightsBrakeAndReverse()
        {
            PlayScene();
            var status = car.GetComponent<CarStatus_ActionPhase>();
            status.carInput = car.GetComponent<AIM_CarInput>();
            status.frontLights = new GameObject("FrontLights");
            // The flares are judged from this tagged main camera, first placed in front of the car
            // at z = 10.
            GameObject view = new GameObject("MainCamera") { tag = "MainCamera" };
            view.AddComponent<Camera>();
            view.transform.position = new Vector3(0f, 1f, 10f);
            FrontFlareLight front = Part<FrontFlareLight>(car, "FrontFlare");
            BrakeLight brake = Part<BrakeLight>(car, "BrakeFlare");
            brake.isBack = true;
            ReverseLight reverse = Part<ReverseLight>(car, "ReverseFlare");
            reverse.isBack = true;
            InteriorLight cabin = Part<InteriorLight>(car, "CabinLight");
            Renderer Look(Component c) => c.GetComponent<Renderer>();
            Engine.RunFrames(1);

            // With the lights on, the front flare and cabin light show while the brake flare stays
            // dark.
            status.SetLightsOperationMode(CarLightsMode.lights_on);
            Engine.RunFrames(2);
            Assert.True(Look(front).enabled);
            Assert.True(Look(cabin).enabled);
            Assert.False(Look(brake).enabled);

            status.SetLightsOperationMode(CarLightsMode.lights_off);
            // Lights off with the handbrake held: front and cabin go dark, and the brake flare
            // depends on the camera side.
            status.carInput.handbrake = true;
            Engine.RunFrames(2);
            Assert.False(Look(front).enabled);
            Assert.False(Look(cabin).enabled);
            // Seen from the front, a back flare stays dark; from behind it shows.
            Assert.False(Look(brake).enabled);
            // From behind at z = -10 the brake flare shows under the handbrake, while the reverse
            // flare stays off.
            view.transform.position = new Vector3(0f, 1f, -10f);
            Engine.RunFrames(2);
            Assert.True(Look(brake).enabled);
            Assert.False(Look(reverse).enabled);

            status.carInput.handbrake = false;
            // Releasing the handbrake and accelerating at -1 turns the brake flare off and the
            // reverse flare on.
            status.carInput.accelerate = -1f;
            Engine.RunFrames(2);
            Assert.False(Look(brake).enabled);
            Assert.True(Look(reverse).enabled);
        }

        [Fact]
        public void NitroPushesTheCarOnlyUpToItsTopSpeed()
        {
            PlayScene();
            Rigidbody body = car.GetComponent<Rigidbody>();
            VehicleNitro nitro = car.AddComponent<VehicleNitro>();
            nitro.mode = VehicleNitro.Mode.Acceleration;
            nitro.value = 50f;
            nitro.maxVelocity = 10f;
            nitro.key = KeyCode.LeftShift;
            // Three frames without the key leave the car at rest.
            Engine.RunFrames(3);
            Assert.Equal(0f, body.velocity.z);
            // The key stays held until the finally block releases it, even if an assertion fails.
            Input.SetKey(KeyCode.LeftShift, true);
            try
            {
                Engine.RunFor(1f);
                // Acceleration mode pushes with value 50, yet after 1 s forward speed is only
                // 10..11, held at maxVelocity 10.
                Assert.InRange(body.velocity.z, 10f, 11f);

                nitro.mode = VehicleNitro.Mode.Impulse;
                // Impulse mode with mass 2: 50 / 2 = 25 m/s, and exactly 25 after 0.5 s with the
                // key still held shows one push, not one per frame.
                body.mass = 2f;
                body.velocity = Vector3.zero;
                Engine.RunFor(0.5f);
                Assert.Equal(25f, body.velocity.z, 3);
            }
            finally
            {
                Input.SetKey(KeyCode.LeftShift, false);
            }
        }

        [Fact]
        public void DrivingSettingsFollowTheThrottleTheDrivingAidsAndTheTerrain()
        {
            PlayScene();
            var vehicle = car.GetComponent<AIM_VehicleControllerCustom>();
            var input = car.GetComponent<AIM_CarInput>();
            Engine.RunFrames(1);

            // Each Set_ call takes effect at once, with no frame run: this combination gives
            // friction 0.67, steering 10 and brake force 1500, and the opposite one gives 1, 35
            // and 3000.
            vehicle.Set_TractionControl(false);
            vehicle.Set_ESP(true);
            vehicle.Set_ABS(true);
            Assert.Equal(0.67f, vehicle.tireFriction, 3);
            Assert.Equal(10f, vehicle.maxSteerAngle);
            Assert.Equal(1500f, vehicle.maxBrakeForce);
            vehicle.Set_TractionControl(true);
            vehicle.Set_ESP(false);
            vehicle.Set_ABS(false);
            Assert.Equal(1f, vehicle.tireFriction);
            Assert.Equal(35f, vehicle.maxSteerAngle);
            Assert.Equal(3000f, vehicle.maxBrakeForce);

            GameObject body = new GameObject("Body");
            body.transform.SetParent(car.transform);
            // The collider sits on a child object, and the terrain zone still has to reach the
            // car's vehicle controller through it.
            Collider carCollider = body.AddComponent<BoxCollider>();
            var ice = new GameObject("IceZone").AddComponent<AIM_TerrainsBehaviour>();
            ice.terrainType = AIM_TerrainsBehaviour.TerrainType.ICE;
            // Entering sets ICE and the ice flag; exiting resets them to NONE and false.
            ice.SendMessage("OnTriggerEnter", carCollider);
            Assert.Equal(AIM_TerrainsBehaviour.TerrainType.ICE, vehicle.terrainType);
            Assert.True(vehicle.ice);
            ice.SendMessage("OnTriggerExit", carCollider);
            Assert.Equal(AIM_TerrainsBehaviour.TerrainType.NONE, vehicle.terrainType);
            Assert.False(vehicle.ice);

            var tuner = car.AddComponent<AIM_EdysAdjustmentsv2>();
            tuner.vehicleController = vehicle;
            // Multipliers of 1000 let the blend reach its targets within the three frames run.
            tuner.lerpMultiplierSpeedUp = tuner.lerpMultiplierNoSpeedUp = 1000f;
            tuner.tireFrictionSpeedUp = 1.4f;
            tuner.handlingBiasSpeedUp = 0.7f;
            tuner.frictionBalanceSpeedUp = 0.6f;
            tuner.tireFrictionNoSpeedUp = 0.9f;
            // Full throttle selects the speed-up targets 1.4, 0.7 and 0.6.
            input.accelerate = 1f;
            Engine.RunFrames(3);
            Assert.Equal(new[] { 1.4f, 0.7f, 0.6f }, new[] { vehicle.tireFriction, vehicle.handlingBias, vehicle.frictionBalance });
            // At 0.2 throttle the no-speed-up targets apply: friction 0.9, while handling bias and
            // friction balance, left unset on the tuner here, read 0.
            input.accelerate = 0.2f;
            Engine.RunFrames(3);
            Assert.Equal(new[] { 0.9f, 0f, 0f }, new[] { vehicle.tireFriction, vehicle.handlingBias, vehicle.frictionBalance });
        }

        [Fact]
        public void AHitWithTrafficPlaysTheCarsSparksAtTheContactUntilTheCarsPart()
        {
            PlayScene();
            GameObject effects = new GameObject("CarParticles");
            effects.transform.SetParent(car.transform);
            CarParticles particles = effects.AddComponent<CarParticles>();
            particles.sparksParticleSystem = new GameObject("Sparks").AddComponent<ParticleSystem>();
            // A traffic car on the Traffic layer whose collision controller drives the player's
            // sparks.
            GameObject trafficCar = new GameObject("TrafficCar") { layer = (int)UnityLayer.Traffic };
            trafficCar.AddComponent<CarCollisionController>();
            Collider wall = new GameObject("Wall").AddComponent<BoxCollider>();
            Engine.RunFrames(2);

            var contact = new[] { new ContactPoint(new Vector3(1f, 0.5f, 2f), Vector3.up) };
            // A hit against a plain wall makes no sparks.
            trafficCar.SendMessage("OnCollisionEnter", new Collision(wall, Vector3.forward, Vector3.up * 10f, contact));
            Assert.False(particles.sparksParticleSystem.isPlaying);

            Collider player = car.AddComponent<BoxCollider>();
            // Hitting the player car's own collider on the Player layer starts the sparks at the
            // contact point (1, 0.5, 2).
            car.layer = (int)UnityLayer.Player;
            trafficCar.SendMessage("OnCollisionEnter", new Collision(player, Vector3.forward, Vector3.up * 10f, contact));
            Assert.True(particles.sparksParticleSystem.isPlaying);
            Assert.Equal(new Vector3(1f, 0.5f, 2f), particles.sparksParticleSystem.transform.position);
            // The collision exit stops them.
            trafficCar.SendMessage("OnCollisionExit", new Collision(player, Vector3.zero, Vector3.zero, contact));
            Assert.False(particles.sparksParticleSystem.isPlaying);
        }

        [Fact]
        public void ThePreviewCarsShadowStaysOnTheGroundUnderItsBody()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            GameObject dummy = new GameObject("PreviewCar");
            // Built inactive so the wheel, its visuals and the shadow are all wired before the
            // dummy's components enable.
            dummy.SetActive(false);
            dummy.AddComponent<Rigidbody>();
            CarStatus status = dummy.AddComponent<CarStatus>();
            status.initialWheelPos = new Vector3(0f, 0.5f, 0f);
            status.wheelOffset = 0.1f;
            GameObject wheel = new GameObject("Wheel");
            wheel.transform.SetParent(dummy.transform);
            CarDummyPhysics physics = dummy.AddComponent<CarDummyPhysics>();
            physics.wheels = new[] { new DummyWheel { wheelCollider = wheel.AddComponent<WheelCollider>(), wheelVisuals = new GameObject("WheelMesh").transform } };
            GameObject shadow = new GameObject("Shadow");
            shadow.transform.SetParent(dummy.transform);
            physics.SetCarShadow(shadow.AddComponent<ForceShadowPos>());
            // Placed before activation, so the first frames already see the raised body.
            dummy.transform.position = new Vector3(3f, 2f, 4f);
            dummy.SetActive(true);

            Engine.RunFrames(3);
            // Ground under the body: its height less the wheel's rest height, travel (0.3) and offset.
            Assert.Equal(new Vector3(3f, 1.9f, 4f), shadow.transform.position);
            // Moving the body carries the shadow with it, again 0.1 below the body's height.
            dummy.transform.position = new Vector3(5f, 3f, 4f);
            Engine.RunFrames(2);
            Assert.Equal(new Vector3(5f, 2.9f, 4f), shadow.transform.position);
        }

        [Fact]
        public void DistanceDrivenReachesThePlayerRecordByHundredsAndTheRestBeforeASave()
        {
            PlayScene();
            PlayerInfo_DAO record = ManagerDAO.Instance.PlayerInfo;
            Engine.RunFrames(1);
            // 0.5 m/s for 2 s is 1 m, which does not reach the record.
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0.5f);
            Engine.RunFor(2f);
            Assert.Equal(0f, record.totalMetersDriven);

            // 20 m/s for 4 s adds 80 m (81 m in all), still under 100, so the record stays 0; 1.5
            // s more adds 30 m for 111 m in all, and the record holds only the first full 100.
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 20f);
            Engine.RunFor(4f);
            Assert.Equal(0f, record.totalMetersDriven);
            Engine.RunFor(1.5f);
            Assert.InRange(record.totalMetersDriven, 100f, 101f);

            car.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Pausing writes the remaining metres, bringing the record close to 111.
            Engine.Pause(true);
            Assert.InRange(record.totalMetersDriven, 109f, 111f);
        }

        [Fact]
        public void AThumbnailRequestHandsOneBlurredCaptureOfTheAskedSize()
        {
            GameObject view = new GameObject("MainCamera") { tag = "MainCamera" };
            view.AddComponent<Camera>();
            GameObject capture = new GameObject("ThumbnailCamera");
            capture.AddComponent<Camera>();
            var thumbnail = capture.AddComponent<AIM_TakeThumbnail>();
            // One blur pass on a base downsample of 2; the capture must still come out at the
            // requested size.
            thumbnail.NumPasses = 1;
            thumbnail.BaseDownSample = 2;
            var captures = new System.Collections.Generic.List<RenderTexture>();

            // The request is accepted, but the main camera's render does not fulfil it.
            Assert.True(thumbnail.TakeScreenshot(captures.Add, 64, 32));
            Camera.onPostRender(view.GetComponent<Camera>());
            Assert.Empty(captures);
            // The engine tells every camera's render; the capture camera's one takes the thumbnail, once.
            Camera.onPostRender(thumbnail.cam);
            Camera.onPostRender(thumbnail.cam);
            Assert.Single(captures);
            // The capture has the requested 64×32 size, not the downsampled one.
            Assert.Equal((64, 32), (captures[0].width, captures[0].height));
            // The screen's camera renders on, so a later request is taken too.
            Engine.Step();
            // After a step, the main camera is still enabled and a new request is accepted.
            Assert.True(view.GetComponent<Camera>().enabled && thumbnail.TakeScreenshot(captures.Add, 64, 32));
        }

        [Fact]
        public void DrivingIntoWaterSplashesThenSpraysAndTrailsOnlyWhileFast()
        {
            GameObject waterCar = new GameObject("Car");
            Rigidbody body = waterCar.AddComponent<Rigidbody>();
            // Moving at 10 m/s, above the 3 m/s threshold set below.
            body.velocity = new Vector3(0f, 0f, 10f);
            GameObject wheel = new GameObject("Wheel");
            wheel.transform.SetParent(waterCar.transform);
            wheel.transform.localPosition = new Vector3(1f, 0.3f, 1f);
            wheel.AddComponent<WheelCollider>();
            AudioSource source = waterCar.AddComponent<AudioSource>();
            var sound = waterCar.AddComponent<AIM_Crashable_PlayerCar_SFX>();
            // Both fields are private, so reflection sets them; if either is renamed, GetField
            // returns null and SetValue throws a NullReferenceException.
            typeof(AIM_Crashable_PlayerCar_SFX).GetField("PlayerCrashableAudioSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(sound, source);
            typeof(AIM_Crashable_PlayerCar_SFX).GetField("WaterSplash", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(sound, new AudioClip());
            var water = waterCar.AddComponent<AIM_Water_VFX>();
            ParticleSystem Vfx(string name) => new GameObject(name).AddComponent<ParticleSystem>();
            water.water_WheelVFX = new[] { Vfx("Spray") };
            water.water_BodySplash = new[] { Vfx("Splash") };
            water.water_TrailVFX = new[] { Vfx("Trail") };
            // Only colliders on the Water layer count as water.
            water.allowedLayers = LayerMask.GetMask("Water");
            water.minVelocityToPlayVFX = 3f;
            water.water_TrailfVFX_HeightOffset = 0.05f;
            water.Crashable_PlayerCar_SFX = sound;
            GameObject pond = new GameObject("Pond") { layer = LayerMask.NameToLayer("Water") };
            BoxCollider surface = pond.AddComponent<BoxCollider>();
            // A 50×1×50 box centred at the origin, so its top surface is at y = 0.5.
            surface.size = new Vector3(50f, 1f, 50f);
            Collider road = new GameObject("Road").AddComponent<BoxCollider>();
            Engine.RunFrames(1);

            // The road is not on the Water layer, so entering it splashes nothing.
            waterCar.SendMessage("OnTriggerEnter", road);
            Assert.False(water.water_BodySplash[0].isPlaying);
            // Entering the water surface starts the body splash and the splash sound at once.
            waterCar.SendMessage("OnTriggerEnter", surface);
            Assert.True(water.water_BodySplash[0].isPlaying);
            Assert.True(source.isPlaying);
            Engine.RunFrames(1);
            Assert.True(water.water_WheelVFX[0].isPlaying);
            Assert.True(water.water_TrailVFX[0].isPlaying);
            // The trail sits at the surface top 0.5 plus the 0.05 offset: 0.55.
            Assert.Equal(0.55f, water.water_TrailVFX[0].transform.position.y, 3);

            // At 1 m/s, under minVelocityToPlayVFX 3, the spray and the trail both stop.
            body.velocity = new Vector3(0f, 0f, 1f);
            Engine.RunFrames(1);
            Assert.False(water.water_WheelVFX[0].isPlaying);
            Assert.False(water.water_TrailVFX[0].isPlaying);
        }

        [Fact]
        public void TheCarsWindFollowsItsSpeedAndAHardEnoughHitSounds()
        {
            GameObject soundCar = new GameObject("Car");
            Rigidbody body = soundCar.AddComponent<Rigidbody>();
            soundCar.AddComponent<AIM_VehicleControllerCustom>();
            var audio = soundCar.AddComponent<AIMVehicleAudio>();
            AudioSource windSource = new GameObject("Wind").AddComponent<AudioSource>();
            windSource.clip = new AudioClip();
            // Wind spans 5..45 m/s and maps onto pitch 0.8..1.6 and volume up to 0.6.
            audio.wind = new AIMVehicleAudio.Wind { windAudioSource = windSource, minSpeed = 5f, maxSpeed = 45f, minPitch = 0.8f, maxPitch = 1.6f, maxVolume = 0.6f };
            audio.impactsAudioSource = new GameObject("Impacts").AddComponent<AudioSource>();
            audio.impactsV2 = new[] { new AIMVehicleAudio.ImpactsV2 { surfaceType = GroundMaterial.SurfaceType.Hard, ImpactClips = new[] { new AudioClip() }, minSpeed = 2f, maxSpeed = 12f, minPitch = 0.8f, maxPitch = 1.2f, minVolume = 0.2f, maxVolume = 1f } };
            Engine.RunFrames(3);
            // At rest the wind is silent.
            Assert.False(windSource.isPlaying);

            body.velocity = new Vector3(0f, 0f, 25f);
            Engine.RunFrames(3);
            Assert.True(windSource.isPlaying);
            // 25 m/s is halfway through 5..45: pitch 0.8 + 0.5 × 0.8 = 1.2, and volume 0.5 × 0.6 =
            // 0.3.
            Assert.Equal((1.2f, 0.3f), (windSource.pitch, windSource.volume));

            Collider wall = new GameObject("Wall").AddComponent<BoxCollider>();
            soundCar.SendMessage("OnCollisionEnter", new Collision(wall, Vector3.forward, Vector3.zero, null));
            // A relative speed of 1, under the hard surface's minSpeed 2, stays silent.
            Assert.False(audio.impactsAudioSource.isPlaying);
            soundCar.SendMessage("OnCollisionEnter", new Collision(wall, Vector3.forward * 7f, Vector3.zero, null));
            Assert.True(audio.impactsAudioSource.isPlaying);
            // 7 is halfway through 2..12, so the pitch is 0.8 + 0.5 × 0.4 = 1.
            Assert.Equal(1f, audio.impactsAudioSource.pitch, 3);
        }

        [Fact]
        public void ALightZoneThatForcesItsLightLightsTheCarByDay()
        {
            // On the Player layer, so the light zones treat this as the player car.
            GameObject shadowCar = new GameObject("Car") { layer = LayerMask.NameToLayer("Player") };
            Renderer paint = shadowCar.AddComponent<MeshRenderer>();
            paint.sharedMaterial = new Material((Shader)null);
            var carShadow = shadowCar.AddComponent<AIM_CarShadow>();
            Collider carCollider = shadowCar.AddComponent<BoxCollider>();
            var streetLight = new GameObject("StreetLight").AddComponent<AIM_CarShadowLight>();
            var tunnel = new GameObject("Tunnel").AddComponent<AIM_CarShadowLight>();
            tunnel.forceLight = true;
            Engine.RunFrames(2);
            // Reads the intensity from the renderer's own material instance.
            float Shadow() => paint.material.GetFloat("_ShadowIntensity");

            streetLight.SendMessage("OnTriggerEnter", carCollider);
            Engine.RunFrames(1);
            // The street light alone gives Neutral at intensity 0.5.
            Assert.Equal((AIM_CarShadow.CarLightState.Neutral, 0.5f), (carShadow.carLightState, Shadow()));
            tunnel.SendMessage("OnTriggerEnter", carCollider);
            Engine.RunFrames(1);
            // The tunnel forces Light, with intensity 0.
            Assert.Equal((AIM_CarShadow.CarLightState.Light, 0f), (carShadow.carLightState, Shadow()));
            // Still under the street light, out of the tunnel: the forced light stays until the car leaves every zone.
            tunnel.SendMessage("OnTriggerExit", carCollider);
            Engine.RunFrames(1);
            Assert.Equal(AIM_CarShadow.CarLightState.Light, carShadow.carLightState);
            streetLight.SendMessage("OnTriggerExit", carCollider);
            Engine.RunFrames(1);
            // Out of both zones, the state is back to Neutral at 0.5.
            Assert.Equal((AIM_CarShadow.CarLightState.Neutral, 0.5f), (carShadow.carLightState, Shadow()));
        }

        [Fact]
        public void TheBodyworkDustShowsMoreTheFasterThePlayerCarGoes()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // Builds its own scene instead of calling PlayScene, so the particles can be wired
            // into ActionPhaseLogic before it enables.
            car = new GameObject("car_000_PlayerCar");
            Rigidbody body = car.AddComponent<Rigidbody>();
            car.AddComponent<AIM_VehicleControllerCustom>();
            car.AddComponent<AIM_CarInput>();
            car.AddComponent<CarStatus_ActionPhase>().wheelCollidersToWatch = new WheelCollider[0];
            GameObject dust = new GameObject("BodyworkDust");
            dust.AddComponent<ParticleSystem>();
            var bodywork = dust.AddComponent<BodyworkParticles>();
            bodywork.settingParticles_SO = ScriptableObject.CreateInstance<SettingParticles_SO>();
            // Alpha rises from 0 at speed 0 to 1 at speed 20.
            bodywork.settingParticles_SO.ColorBodywork_Alpha = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(20f, 1f));
            GameObject scene = new GameObject("ActionPhaseLogic");
            // Inactive until car_Particles and its bodywork particles are assigned.
            scene.SetActive(false);
            logic = scene.AddComponent<ActionPhaseLogic>();
            logic.car_Particles = scene.AddComponent<CarParticles>();
            logic.car_Particles.bodyworkParticles = bodywork;
            scene.SetActive(true);

            Engine.RunFrames(1);
            Assert.Equal(0f, bodywork.particles.main.startColor.color.a);
            body.velocity = new Vector3(0f, 0f, 10f);
            Engine.RunFrames(1);
            // At 10 m/s, midway along the curve, the start colour's alpha is 0.5.
            Assert.Equal(0.5f, bodywork.particles.main.startColor.color.a, 3);
        }

        [Fact]
        public void ASkiddingCarSmokesFromItsTiresAndThrowsTheTerrainsGroundInstead()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            car = new GameObject("car_000_PlayerCar");
            Rigidbody body = car.AddComponent<Rigidbody>();
            var vehicle = car.AddComponent<AIM_VehicleControllerCustom>();
            car.AddComponent<AIM_CarInput>();
            var tuner = car.AddComponent<AIM_EdysAdjustments>();
            tuner.vehicleController = vehicle;
            // Four wheel colliders are tied to the controller's wheel slots in order: front left,
            // front right, rear left, rear right.
            var wheels = new WheelCollider[4];
            for (int i = 0; i < wheels.Length; i++)
            {
                GameObject wheel = new GameObject("Wheel" + i);
                wheel.transform.SetParent(car.transform);
                wheels[i] = wheel.AddComponent<WheelCollider>();
            }
            (vehicle.frontLeftWheel.tire, vehicle.frontRightWheel.tire, vehicle.rearLeftWheel.tire, vehicle.rearRightWheel.tire) = (wheels[0], wheels[1], wheels[2], wheels[3]);
            var status = car.AddComponent<CarStatus_ActionPhase>();
            status.wheelCollidersToWatch = wheels;
            car.AddComponent<VehicleTireEffects>();
            var drift = car.AddComponent<AIM_TireAdditionalVFX>();
            drift.AdditionalWheelVFX = new ParticleSystem[4];
            for (int i = 0; i < 4; i++)
                drift.AdditionalWheelVFX[i] = new GameObject("Drift" + i).AddComponent<ParticleSystem>();
            GameObject scene = new GameObject("ActionPhaseLogic");
            scene.SetActive(false);
            var smoke = scene.AddComponent<AIM_TireSmoke>();
            // The tire effect holds two systems, smoke for plain ground and mud for the mud
            // terrain.
            smoke.m_particles_Smoke = new GameObject("Smoke").AddComponent<ParticleSystem>();
            smoke.m_particles_Mud = new GameObject("Mud").AddComponent<ParticleSystem>();
            logic = scene.AddComponent<ActionPhaseLogic>();
            logic.aim_TireSmoke = smoke;
            scene.SetActive(true);

            body.velocity = new Vector3(0f, 0f, 10f);
            foreach (WheelCollider wheel in wheels)
                wheel.SetGroundHit(new WheelHit { sidewaysSlip = 0.6f });
            Engine.RunFor(0.8f);
            Assert.True(status.allWheelsGrounded);
            Assert.True(vehicle.isDrifting);
            // Past the build-up, the drift's handling bias moves on from its full-drift balance.
            Assert.True(vehicle.handlingBias > tuner.tireFrictionBalanceWhileDrift, "handling bias " + vehicle.handlingBias);
            // At 0.8 s no smoke has started yet; within the next 0.5 s it has.
            Assert.Equal(0, smoke.m_particles_Smoke.particleCount);
            Engine.RunFor(0.5f);
            int smoked = smoke.m_particles_Smoke.particleCount;
            Assert.True(smoked > 0);
            // Each extra drift effect plays and is parented to its own wheel.
            for (int i = 0; i < 4; i++)
            {
                Assert.True(drift.AdditionalWheelVFX[i].isPlaying);
                Assert.Same(wheels[i].transform, drift.AdditionalWheelVFX[i].transform.parent);
            }

            var mud = new GameObject("MudZone").AddComponent<AIM_TerrainsBehaviour>();
            mud.terrainType = AIM_TerrainsBehaviour.TerrainType.MUD;
            // A WheelCollider is a Collider, so wheel 0 can enter the mud zone; from then on mud
            // is thrown, and the smoke count stops growing.
            mud.SendMessage("OnTriggerEnter", wheels[0]);
            Engine.RunFor(0.5f);
            Assert.Equal(smoked, smoke.m_particles_Smoke.particleCount);
            Assert.True(smoke.m_particles_Mud.particleCount > 0);

            foreach (WheelCollider wheel in wheels)
                wheel.SetGroundHit(null);
            Engine.RunFor(0.2f);
            int thrown = smoke.m_particles_Mud.particleCount;
            Engine.RunFor(0.5f);
            Assert.Equal(thrown, smoke.m_particles_Mud.particleCount);
            Assert.False(status.CheckAnyGroundedWheels());
            Assert.False(drift.AdditionalWheelVFX[0].isPlaying);
        }
    
        [Fact]
        public void TheShadowAndLightProjectorsHandTheShadersTheirMatricesFromWhereTheyStand()
        {
            // Built inactive and facing straight down from its position, with ortho size 5, field
            // of view 90, aspect 1 and range 0.1..20, then enabled.
            AIM_Projector Projector(AIM_Projector.ProjectorIndex index, Vector3 position)
            {
                GameObject go = new GameObject(index.ToString());
                go.SetActive(false);
                go.transform.SetPositionAndRotation(position, Quaternion.Euler(90f, 0f, 0f));
                AIM_Projector p = go.AddComponent<AIM_Projector>();
                (p.projector, p.orthoSize, p.fov, p.aspect, p.near, p.far) = (index, 5f, 90f, 1f, 0.1f, 20f);
                go.SetActive(true);
                return p;
            }
            // Where a world point falls across the projection, -1..1 from side to side.
            float Across(string matrix, Vector3 v)
            {
                Matrix4x4 m = Shader.GetGlobalMatrix(Shader.PropertyToID(matrix));
                // Applies the matrix to the point and divides its x row by its w row, as the
                // perspective divide does.
                return (m.m00 * v.x + m.m01 * v.y + m.m02 * v.z + m.m03) / (m.m30 * v.x + m.m31 * v.y + m.m32 * v.z + m.m33);
            }
            AIM_Projector shadow = Projector(AIM_Projector.ProjectorIndex.Projector_A_Ortho, new Vector3(0f, 10f, 0f));
            AIM_Projector light = Projector(AIM_Projector.ProjectorIndex.Projector_B_Persp, new Vector3(0f, 10f, 0f));
            Engine.RunFrames(1);
            // Each enabled projector registers as the static instance for its kind.
            Assert.Same(shadow, AIM_Projector.shadow_instance);
            Assert.Same(light, AIM_Projector.lightB_instance);
            // Ortho size 5 over the origin: x = 5 lies on the edge, at 1.
            Assert.Equal(1f, Across("_ProjMatrix_A", new Vector3(5f, 0f, 3f)), 3);
            // A field of view of 90 at height 10 spans 10 to each side, so x = -4 gives -0.4.
            Assert.Equal(-0.4f, Across("_ProjMatrix_B", new Vector3(-4f, 0f, 0f)), 3);

            // Shifted 1 to the right, the same point is 4 of 5 from the centre: 0.8.
            shadow.transform.position = new Vector3(1f, 10f, 0f);
            Engine.RunFrames(1);
            Assert.Equal(0.8f, Across("_ProjMatrix_A", new Vector3(5f, 0f, 3f)), 3);

            shadow.gameObject.SetActive(false);
            // Disabling clears the instance at once.
            Assert.Null(AIM_Projector.shadow_instance);
            Object.Destroy(light.gameObject);
            // Destroy takes effect at the end of the frame, so a frame runs before the instance is
            // checked.
            Engine.RunFrames(1);
            Assert.Null(AIM_Projector.lightB_instance);
        }
    }
}
