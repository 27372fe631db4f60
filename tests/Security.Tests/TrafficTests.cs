/*
 * Builds traffic cars in code with the child layout their prefab uses, then advances the engine's
 * clock to check lane following, turning, crashing, indicators, sudden-brake zones, crash sounds,
 * paint and pedestrian animation. TrafficCar fills the shared fields ai, driver and sounds, and
 * every test reads them afterwards, so it must run before those fields are touched. Time moves
 * only through Engine.RunFor and RunFrames. Collision and trigger events are delivered by sending
 * Unity messages such as OnCollisionEnter by hand. An indicator counts as lit while its ticking
 * AudioSource is playing.
 */
using EVP;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class TrafficTests : EngineTest
    {
        /// <summary>
        /// Set by each TrafficCar call, so they always refer to the car built last in the running
        /// test.
        /// </summary>
        TSTrafficAI ai;
        AIMInputGetTrafficAILow driver;
        TrafficCarAudioManager sounds;

        // A traffic car as its prefab holds it: the traffic AI on its lane, a body with its centre of mass, four wheel
        // parents (collider, dust, skid marks) with their visuals, the two indicators (a lamp that ticks) and the sounds.
        GameObject TrafficCar(params Vector3[] lane)
        {
            GameObject car = new GameObject("TrafficCar");
            // Kept inactive until every component is wired, so Awake and OnEnable see the lane,
            // wheels, lights and sounds already in place; the SetActive(true) at the end starts
            // them.
            car.SetActive(false);
            ai = car.AddComponent<TSTrafficAI>();
            // The lane points are the car's route: one point ahead makes a straight drive, and two
            // points make a drive followed by a turn.
            ai.lane = new TSLaneInfo { points = lane };
            car.AddComponent<Rigidbody>().mass = 1000f;
            car.AddComponent<BoxCollider>();
            Child("COM", car);
            GameObject wheelParents = Child("WheelParents", car);
            // Four wheel colliders, each with Dust/Particles and SkidMarks children, plus a
            // matching Wheel0..Wheel3 visual directly on the body; the names and nesting follow
            // the prefab's layout.
            for (int i = 0; i < 4; i++)
            {
                GameObject wheel = Child("WheelCollider" + i, wheelParents);
                wheel.AddComponent<WheelCollider>();
                Child("Particles", Child("Dust", wheel));
                Child("SkidMarks", wheel);
                Child("Wheel" + i, car);
            }
            driver = car.AddComponent<AIMInputGetTrafficAILow>();
            driver.typeOfVehicle = TrafficCarType.PrecisionPhysics;
            driver.turnLeftLight = Indicator("TurnLeft", car);
            driver.turnRightLight = Indicator("TurnRight", car);
            GameObject audio = Child("Sounds", car);
            sounds = audio.AddComponent<TrafficCarAudioManager>();
            sounds.motorAudioSource = audio.AddComponent<AudioSource>();
            sounds.brakeAudioSource = audio.AddComponent<AudioSource>();
            sounds.collisionAudioSource = audio.AddComponent<AudioSource>();
            sounds.wheelAudioSource = audio.AddComponent<AudioSource>();
            sounds.hornAudioSource = audio.AddComponent<AudioSource>();
            sounds.motorIdleClip = Resources.Load<AudioClip>("Sounds/MotorIdle");
            sounds.motorAccellClip = Resources.Load<AudioClip>("Sounds/MotorAccell");
            sounds.collisionClips = new[] { Resources.Load<AudioClip>("Sounds/Crash") };
            // The motor pitch range is 0.8 to 2; the first test expects the accelerating pitch to
            // sit in the upper part of it.
            sounds.MinMotorPitch = 0.8f;
            sounds.MaxMotorPitch = 2f;
            sounds.idleThreshold = 1f;
            // Hit magnitudes 2..22 map onto volumes 0.2..1; the crash-sound test works its
            // expected 0.6 from these four values.
            sounds.minCollisionMagnitude = 2f;
            sounds.maxCollisionMagnitude = 22f;
            sounds.minCollisionVolume = 0.2f;
            sounds.maxCollisionVolume = 1f;
            // Hands the driver the same audio manager, so the sound assertions read what the
            // driver plays.
            driver.audioManager = sounds;
            car.SetActive(true);
            return car;
        }

        /// <summary>
        /// Creates an empty named object under parent and returns it, so calls can nest, as in
        /// Child("Particles", Child("Dust", wheel)).
        /// </summary>
        static GameObject Child(string name, GameObject parent)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        /// <summary>
        /// Gives the indicator a renderer with a material, whose emission keyword the turn test
        /// checks, and an AudioSource with the indicator clip, whose playback Lit reads.
        /// </summary>
        static GameObject Indicator(string name, GameObject car)
        {
            GameObject indicator = Child(name, car);
            indicator.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
            indicator.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Sounds/Indicator");
            return indicator;
        }

        /// <summary>
        /// Lit means the indicator's ticking sound is playing; the renderer is not consulted.
        /// </summary>
        static bool Lit(GameObject indicator)
        {
            return indicator.GetComponent<AudioSource>().isPlaying;
        }

        [Fact]
        public void ATrafficCarDrivesItsLaneUnderTheTrafficAIWithItsEngineSound()
        {
            // One lane point 200 m straight ahead, so after 3 s the car should be cruising along z
            // with no sideways drift.
            GameObject car = TrafficCar(new Vector3(0f, 0f, 200f));
            Engine.RunFor(3f);

            float speed;
            driver.UpdateCarSpeed(out speed);
            Assert.True(car.transform.position.z > 10f, "the car moved " + car.transform.position.z);
            // Dividing by 3.6 reads the reported speed as km/h, so the car must be at 10 to 16
            // m/s, that is 36 to 57.6 km/h.
            Assert.InRange(speed / 3.6f, 10f, 16f);
            Assert.InRange(car.transform.position.x, -0.01f, 0.01f);
            // The accelerating clip is playing, pitched above 1.5 within the 0.8..2 range set in
            // TrafficCar.
            Assert.Same(sounds.motorAccellClip, sounds.motorAudioSource.clip);
            Assert.True(sounds.motorAudioSource.pitch > 1.5f);
            // A straight lane asks for no signal, so neither indicator ticks.
            Assert.False(Lit(driver.turnLeftLight) || Lit(driver.turnRightLight));
            // At this speed its velocity factor stays under 1, where a braking drift leaves skid marks.
            Assert.InRange(driver.VelocityFactor, 0.01f, 0.99f);

            // It holds its speed: over the next seconds it neither brakes nor falls off its top speed.
            for (int frame = 0; frame < 120; frame++)
            {
                Engine.RunFrames(1);
                // On each of 120 frames the wheel speed must stay within 0.5 of maxSpeed.
                Assert.InRange(ai.speedForWheels, ai.maxSpeed - 0.5f, ai.maxSpeed + 0.5f);
            }
        }

        [Fact]
        public void TheCarTurnsTowardItsNextPoint()
        {
            // A target at (30, 0, 30) lies 45 degrees right of straight ahead; after 3 s the car
            // must be more than 3 m to the right and yawed more than 10 degrees.
            GameObject car = TrafficCar(new Vector3(30f, 0f, 30f));
            Engine.RunFor(3f);

            Assert.True(car.transform.position.x > 3f, "the car went to " + car.transform.position);
            Assert.True(car.transform.eulerAngles.y > 10f);
        }

        [Fact]
        public void ACrashedCarStopsAndStaysStopped()
        {
            GameObject car = TrafficCar(new Vector3(0f, 0f, 500f));
            // This test drives the simple physics type instead of the PrecisionPhysics type that
            // TrafficCar sets.
            driver.typeOfVehicle = TrafficCarType.SimplePhysicsCar;
            Engine.RunFor(2f);
            Assert.True(car.transform.position.z > 10f);
            // A collision with a plain wall, delivered by hand with zero relative velocity and no
            // contact points; one frame later the first wheel's skid marks are on.
            car.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall").AddComponent<BoxCollider>(), Vector3.zero, Vector3.zero, null));
            Engine.RunFrames(1);
            Assert.True(driver.wheels[0].skidMarkPrefab.gameObject.activeSelf);
            // From dusk on the traffic sees the night: braking leaves no skid marks.
            DayNightManager.NextState();
            // After the state change the car is braking and the skid marks have gone off.
            Engine.RunFrames(1);
            Assert.True(driver.brakes);
            Assert.False(driver.wheels[0].skidMarkPrefab.gameObject.activeSelf);
            Engine.RunFor(2f);
            // The position is sampled 2 s after the crash; a further second must leave it exactly
            // where it was.
            Vector3 stopped = car.transform.position;
            Engine.RunFor(1f);

            Assert.True(driver.crashed);
            Assert.Equal(stopped, car.transform.position);
            // The crashed car also reports zero wheel speed.
            Assert.Equal(0f, ai.speedForWheels);
        }

        [Fact]
        public void TheTurnSignalShowsWhileTheCarTurnsAndStopsWhenTheTurnEnds()
        {
            // 10 m straight, then a right-angle turn to x = 20; two frames in, only the right
            // indicator ticks and its material has emission enabled.
            GameObject car = TrafficCar(new Vector3(0f, 0f, 10f), new Vector3(20f, 0f, 10f));
            Engine.RunFrames(2);
            Assert.True(Lit(driver.turnRightLight));
            Assert.False(Lit(driver.turnLeftLight));
            Assert.True(driver.turnRightLight.GetComponent<Renderer>().material.IsKeywordEnabled("_EMISSION"));

            // Once the car is past z = 8.5, just before the corner at z = 10, two more frames must
            // switch the right signal off.
            RunUntil(() => car.transform.position.z > 8.5f);
            Engine.RunFrames(2);
            Assert.False(Lit(driver.turnRightLight));
        }

        [Fact]
        public void AResumedSignalThatIsCancelledDoesNotComeBackDuringTheNextTurn()
        {
            // A straight 500 m lane never asks for a signal, so the indicators respond only to the
            // calls below.
            TrafficCar(new Vector3(0f, 0f, 500f));
            Engine.RunFrames(1);
            // Right on, left on, left off, then right and left on again: the left must end up lit
            // and the right, cancelled earlier, must not return while the left shows.
            driver.OnTurningRight(true);
            driver.SendMessage("OnTurnLeft", true);
            driver.SendMessage("OnTurnLeft", false);
            driver.OnTurningRight(true);
            driver.SendMessage("OnTurnLeft", true);
            Engine.RunFor(1f);

            Assert.True(Lit(driver.turnLeftLight));
            Assert.False(Lit(driver.turnRightLight));
        }

        [Fact]
        public void ACarPullingOutShowsBothIndicatorsForItsInitialImpulse()
        {
            GameObject car = TrafficCar(new Vector3(0f, 0f, 500f));
            // Deactivated before the settings change, so the pull-out settings are in place when
            // the car enables again.
            car.SetActive(false);
            driver.toyota = true;
            driver.initialImpulseMagnitude = 1f;
            car.SetActive(true);
            // Half a second in, both indicators tick; 1 s later both are off again.
            Engine.RunFor(0.5f);
            Assert.True(Lit(driver.turnLeftLight) && Lit(driver.turnRightLight));

            Engine.RunFor(1f);
            Assert.False(Lit(driver.turnLeftLight) || Lit(driver.turnRightLight));
        }

        [Fact]
        public void ASuddenBrakeZoneStopsTheCarForItsStopTimeThenItDrivesOn()
        {
            GameObject car = TrafficCar(new Vector3(0f, 0f, 500f));
            GameObject zone = new GameObject("SuddenBrake");
            // Inactive while stopTime is set, so the zone enables with its 3 s stop already
            // configured.
            zone.SetActive(false);
            zone.AddComponent<TSEventTriggerSuddenBrake>().stopTime = 3f;
            zone.SetActive(true);
            Engine.RunFor(2f);

            // Entered at t = 2 s; 1 s later the car is stopped, and 2.5 s into the 3 s stop it
            // still has not moved, with the idle clip at minimum pitch.
            zone.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
            Engine.RunFor(1f);
            Vector3 stopped = car.transform.position;
            Engine.RunFor(1.5f);
            Assert.Equal(stopped, car.transform.position);
            Assert.Same(sounds.motorIdleClip, sounds.motorAudioSource.clip);
            Assert.Equal(sounds.MinMotorPitch, sounds.motorAudioSource.pitch);

            // At 4 s after entering, the 3 s stop has run out and the car has moved on by more
            // than 1 m.
            Engine.RunFor(1.5f);
            Assert.True(car.transform.position.z > stopped.z + 1f);
        }

        [Fact]
        public void ThePlayerHittingATrafficCarPlaysItsCrashLouderTheHarderTheHit()
        {
            GameObject car = TrafficCar(new Vector3(0f, 0f, 500f));
            // The collision detector shares the car's audio manager, so its crash sound plays on
            // collisionAudioSource.
            car.AddComponent<TrafficCarCollisionDetection>().audioManager = sounds;
            GameObject player = new GameObject("PlayerCar");
            player.AddComponent<Rigidbody>();
            // The hit from this object, which carries a VehicleController, is expected to sound;
            // the hit from a bare collider is not.
            player.AddComponent<VehicleController>();
            Engine.RunFrames(1);

            // A hit from other traffic, even at relative speed 20, stays silent.
            car.SendMessage("OnCollisionEnter", new Collision(new GameObject("OtherTraffic").AddComponent<BoxCollider>(), new Vector3(0f, 0f, 20f), Vector3.zero, null));
            Assert.False(sounds.collisionAudioSource.isPlaying);

            car.SendMessage("OnCollisionEnter", new Collision(player.AddComponent<BoxCollider>(), new Vector3(0f, 0f, 12f), Vector3.zero, null));
            Assert.True(sounds.collisionAudioSource.isPlaying);
            // 0.6 is where 12 falls when 2..22 maps linearly onto 0.2..1: (12 - 2) / 20 = 0.5, and
            // 0.2 + 0.5 × 0.8 = 0.6.
            Assert.Equal(0.6f, sounds.collisionAudioSource.volume, 3);
        }

        [Fact]
        public void ATrafficCarIsPaintedFromThePaintPoolOfItsType()
        {
            GameObject car = TrafficCar(new Vector3(0f, 0f, 500f));
            PaintTrafficCar paint = car.AddComponent<PaintTrafficCar>();
            // One body renderer is given for the painter to dress; the material is picked after
            // the next frame.
            paint.carRenderer = new Renderer[] { Child("Body", car).AddComponent<MeshRenderer>() };
            Engine.RunFrames(1);

            // The pick must be one of the three named materials, and it is set as the body
            // renderer's shared material.
            Assert.Contains(paint.selectedMaterial.name, new[] { "BerlinaWhite", "BerlinaRed", "BerlinaBlue" });
            Assert.Same(paint.selectedMaterial, paint.carRenderer[0].sharedMaterial);
        }

        [Fact]
        public void APedestrianWalksItsAnimatorAtItsBodysSpeedAndDirection()
        {
            GameObject walker = new GameObject("Pedestrian");
            Animator animator = walker.AddComponent<Animator>();
            // The animator is expected to take Speed from the body's velocity (1.5) and Direction
            // from the controller (30).
            walker.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 1.5f);
            walker.AddComponent<PedestrianController>().direction = 30f;
            Engine.RunFor(2f);

            Assert.Equal(1.5f, animator.GetFloat("Speed"), 2);
            Assert.Equal(30f, animator.GetFloat("Direction"), 1);
        }
    }
}
