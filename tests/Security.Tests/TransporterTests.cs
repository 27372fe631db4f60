/*
 * Plays the transporter delivery mode through the booted game. PlayScene builds the play scene's
 * transporter objects, the player's truck and the manager with its HUD. MapPack places packs of a
 * given type in the territory, and Start runs Init and then LoadThings. The tests feed trigger
 * entries straight to packs, items and delivery points and advance time. They check the fill bar,
 * clock, rewards saved to the record, cargo meshes on the truck, cargo loss on timeout or a flip,
 * and the challenge flow from an entry point. Packs are always placed before Start, whose count
 * the first test checks.
 */
using Audio.ManagerAudio;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class TransporterTests : EngineTest
    {
        /// <summary>
        /// Set by PlayScene; carBody changes to the ordinary car in asset mode, and car changes to
        /// the player's current car once a challenge is taken.
        /// </summary>
        ActionPhaseLogic logic;
        TransporterManager transporter;
        GameObject car, render, packs;
        GameObject[] cargo;
        TransporterCar truck;
        Collider carBody;
        Beacon beacon;

        static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        // The booted game in the play scene, whose territory holds big and small logs and big boxes; the scene
        // with its transporter objects, the player's truck (cargo meshes and broken wheel under its render) and the
        // transporter manager with its HUD, as the scene holds them.
        // With truckAsset the truck is the transporter car's prefab (CarID.ZeroAir) and the player drives an ordinary car.
        void PlayScene(PlayModes mode, bool truckAsset = false)
        {
            // The managers must finish booting first, because the player record, audio clips and
            // challenge data read later come from them.
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // The game level is loaded by name, and the objects below are added next to it.
            SceneManager.LoadScene(Scenes.LV_02Game.ToString());
            new GameObject("BeaconManager").AddComponent<BeaconManager>();
            new GameObject("UIManager").AddComponent<UIManager>().banner = new GameObject("Banner").AddComponent<TextMeshProUGUI>();
            BigHead.Instance.playMode = mode;
            // A 3 s challenge time is the limit the timeout tests pass with 3.1 s; the pickup test
            // reads it on the clock.
            TheBigDebugManager.Instance.challengeTime = 3f;
            // The one mission values logs at 40, boxes at 60 and barrels at 80; the pickup test
            // sees logValue become 40 once the bar fills.
            new GameObject("Challenge").AddComponent<ChallengeInGameManager>().transporterMissions = new[] { new StartNewMission { logValue = 40, boxValue = 60, barrelValue = 80 } };

            GameObject scene = new GameObject("ActionPhaseLogic");
            logic = scene.AddComponent<ActionPhaseLogic>();
            GameObject particles = new GameObject("TransporterParticles");
            particles.AddComponent<ParticleSystem>();
            logic.transporterParticles = particles;
            logic.missionObjectiveContainer = Child(scene, "Objectives");
            // A scale of 2 lets the pickup test check that spawned particles copy the container's
            // scale.
            logic.missionObjectiveContainer.transform.localScale = new Vector3(2f, 2f, 2f);
            logic.pickUpPack = Child(new GameObject("PickUpCanvas", typeof(Canvas)), "PickUpPack");
            logic.exitStageFlare = Child(scene, "ExitFlare");

            car = new GameObject("Truck");
            // Under an inactive parent the truck stays inactive, so its components do not wake
            // until the challenge brings it into play.
            if (truckAsset)
            {
                GameObject assets = new GameObject("Assets");
                assets.SetActive(false);
                car.transform.SetParent(assets.transform);
            }
            car.tag = "Player";
            car.layer = LayerMask.NameToLayer("Player");
            car.AddComponent<Rigidbody>().drag = 0.1f;
            car.AddComponent<AIM_CarInput>();
            carBody = car.AddComponent<BoxCollider>();
            CarController controller = car.AddComponent<CarController>();
            controller.carSFX = car.AddComponent<CarSFX>();
            controller.carSFX.engineSFX = car.AddComponent<AudioSource>();
            render = Child(car, "ParsedRenderer");
            // Every cargo mesh starts hidden; ShowPacks turns on the meshes that match the loaded
            // quantities, such as LOG-2 and BOX-2 for three logs and three boxes.
            foreach (string mesh in new[] { "LOG-1", "LOG-2", "BOX-1", "BOX-2", "BARREL-3" }) Child(render, mesh).SetActive(false);
            // The broken rear wheel starts hidden and shows after a delivery ends the run.
            Child(render, "WHEEL_REAR_R_BROKEN").SetActive(false);
            controller.body = car.GetComponent<AIM_CarInput>();
            controller.carSFX.brokenVFX = Child(car, "BrokenVFX");
            controller.carSFX.brokenVFX.SetActive(false);
            // The radar starts off; setting the truck up as the player car turns it on.
            Child(Child(render, "AddonTransporter"), "Radar-Transporter").SetActive(false);
            truck = car.AddComponent<TransporterCar>();
            // The seven cargo slots follow a fixed order, with bigLogs at index 3 and
            // bigBarrelsSerie at index 6; the SetPack and challenge assertions read these indexes.
            cargo = new GameObject[7];
            for (int i = 0; i < 7; i++) cargo[i] = Child(render, "Cargo" + i);
            truck.smallBoxes = cargo[0]; truck.bigBoxes = cargo[1]; truck.smallLogs = cargo[2]; truck.bigLogs = cargo[3];
            truck.smallBarrels = cargo[4]; truck.bigBarrels = cargo[5]; truck.bigBarrelsSerie = cargo[6];

            GameObject manager = new GameObject("TransporterManager");
            // The manager stays inactive while its fields are wired, so it wakes with its start
            // point, packs, HUD and beacon set.
            manager.SetActive(false);
            transporter = manager.AddComponent<TransporterManager>();
            transporter.startPoint = Child(manager, "Start").transform;
            // The start point is (5, 0, 5), where a flipped truck is put back and where a taken
            // challenge places it.
            transporter.startPoint.position = new Vector3(5f, 0f, 5f);
            transporter.packInstance = Child(manager, "Packs");
            packs = Child(transporter.packInstance, "MapPacks");
            TransporterPackController controller2 = transporter.packInstance.AddComponent<TransporterPackController>();
            controller2.container = packs;
            controller2.packs = new System.Collections.Generic.List<GameObject>();
            GameObject hud = new GameObject("HUD", typeof(Canvas));
            transporter.hudCanvas = hud.GetComponent<Canvas>();
            transporter.hudFill = Child(hud, "Fill").AddComponent<Image>();
            // The fill starts at 0 and rises with each pickup: 0.5 after the first of two packs.
            transporter.hudFill.fillAmount = 0f;
            transporter.lbChrono = Child(Child(hud, "Chrono"), "Label").AddComponent<TextMeshProUGUI>();
            transporter.firstTimeGo = Child(hud, "Go").AddComponent<Canvas>();
            transporter.firstTimeBack = Child(hud, "Back").AddComponent<Canvas>();
            transporter.cargoLost = Child(hud, "CargoLost").AddComponent<Canvas>();
            transporter.lbBonusTitle = Child(hud, "BonusTitle");
            transporter.lbBonusTitle.SetActive(false);
            transporter.chronometer = new Chronometer { gameObject = Child(hud, "Chronometer") };
            transporter.incrementCanvasGroup = Child(hud, "Increment").AddComponent<CanvasGroup>();
            transporter.lbIncrement = transporter.incrementCanvasGroup.gameObject.AddComponent<TextMeshProUGUI>();
            GameObject packParticles = Child(manager, "PackParticles");
            packParticles.AddComponent<ParticleSystem>();
            transporter.packController = packParticles.AddComponent<TransporterPackController>();
            transporter.packController.packs = new System.Collections.Generic.List<GameObject>();
            // The beacon is destroyed a little after 5 s, which the first test checks with Unity's
            // null comparison.
            GameObject beaconObject = new GameObject("Beacon", typeof(BoxCollider));
            Child(beaconObject, "ScreenBeacon").AddComponent<ScreenBeacon>();
            beacon = beaconObject.AddComponent<Beacon>();
            transporter.beacon = beacon;
            manager.SetActive(true);
            // In asset mode the truck is the car asset for CarID.ZeroAir, and the player starts in
            // a separate ordinary car with its own broken wheel and collider.
            if (truckAsset)
            {
                LRAssetAccess.Singleton.PlayerCarReference((int)CarID.ZeroAir).Asset = car;
                logic.CityPositionSpawnPoint = Child(scene, "CitySpawn").transform;
                GameObject own = new GameObject("PlayerCar", typeof(Rigidbody), typeof(AIM_CarInput)) { tag = "Player", layer = LayerMask.NameToLayer("Player") };
                Child(Child(own, "ParsedRenderer"), "WHEEL_REAR_R_BROKEN");
                carBody = own.AddComponent<BoxCollider>();
                logic.SetPlayerCar(own);
            }
            // One step lets the new objects start before any test acts.
            Engine.Step();
        }

        /// <summary>
        /// Each pack is named after its type and tagged with the string the caller gives, which
        /// matches the type in every test here.
        /// </summary>
        TransporterPack MapPack(TransporterManager.transporterPack type, string tag)
        {
            GameObject pack = Child(packs, type.ToString());
            pack.tag = tag;
            TransporterPack component = pack.AddComponent<TransporterPack>();
            component.packType = type;
            return component;
        }

        /// <summary>
        /// Init comes before LoadThings, and one step follows; Init is called again alone later to
        /// bring the packs back for another run.
        /// </summary>
        void Start()
        {
            transporter.Init();
            transporter.LoadThings();
            Engine.Step();
        }

        [Fact]
        public void StartingADeliveryCountsTheTerritorysPacksShowsTheHudAndTheBeaconAndLoadsTheCargoOnTheTruck()
        {
            PlayScene(PlayModes.TransporterNormal);
            MapPack(TransporterManager.transporterPack.LogBig, "LogBig");
            MapPack(TransporterManager.transporterPack.BoxSmall, "BoxSmall");
            Start();

            // Two packs in the territory give 3 logs, 3 boxes and no barrels, for a reward of 500.
            Assert.Equal(2, transporter.packInstance.GetComponent<TransporterPackController>().packs.Count);
            Assert.Equal(3, transporter.logQuantity);
            Assert.Equal(3, transporter.boxQuantity);
            Assert.Equal(0, transporter.barrelQuantity);
            Assert.Equal(500, transporter.reward);
            Assert.True(transporter.firstTimeGo.gameObject.activeSelf);
            Assert.True(transporter.lbChrono.transform.parent.gameObject.activeSelf);
            Assert.False(logic.exitStageFlare.activeSelf);
            Assert.False(transporter.chronometer.gameObject.activeSelf);
            Assert.False(transporter.inChallenge);
            // The Go prompt and clock label show, the exit flare and chronometer stay hidden, and
            // after 5.1 s the beacon is gone.
            Engine.RunFor(5.1f);
            Assert.True(beacon == null);

            // For these quantities ShowPacks lights LOG-2 and BOX-2 and leaves BARREL-3 off;
            // HidePacks turns them off again.
            transporter.packInstance.GetComponent<TransporterPackController>().ShowPacks();
            Assert.True(render.transform.Find("LOG-2").gameObject.activeSelf);
            Assert.True(render.transform.Find("BOX-2").gameObject.activeSelf);
            Assert.False(render.transform.Find("BARREL-3").gameObject.activeSelf);
            transporter.packInstance.GetComponent<TransporterPackController>().HidePacks();
            Assert.False(render.transform.Find("LOG-1").gameObject.activeSelf);

            // Gas: the intro closes, the engine starts again from zero and the controls are the player's.
            UIManager.Instance.introCanvas = new GameObject("Intro", typeof(Canvas)).GetComponent<Canvas>();
            car.GetComponent<AIM_CarInput>().enabled = false;
            AudioSource engine = car.GetComponent<CarSFX>().engineSFX;
            // The engine is playing from 3 s when gas waits; within 0.3 s the intro canvas is
            // hidden, playback is back at 0 and the car's input is enabled again.
            engine.clip = new AudioClip();
            engine.Play();
            engine.time = 3f;
            transporter.StartCoroutine(transporter.WaitForGas());
            Engine.RunFor(0.3f);
            Assert.False(UIManager.Instance.introCanvas.gameObject.activeSelf);
            Assert.Equal(0f, engine.time);
            Assert.True(car.GetComponent<AIM_CarInput>().enabled);
        }

        [Fact]
        public void TheTruckIsSetUpAsThePlayerCarAndShowsOnlyTheCargoOfItsPack()
        {
            PlayScene(PlayModes.TransporterNormal);
            // Set up on the truck: the player car, with its broken-down parts, the radar on, the cargo hidden.
            Assert.Same(car, logic.PlayerCar);
            Assert.Same(render.transform.Find("WHEEL_REAR_R_BROKEN").gameObject, car.GetComponent<CarController>().brokenWheel);
            Assert.Same(car.GetComponent<CarSFX>().brokenVFX, car.GetComponent<CarController>().carParticlesHolder);
            Assert.True(render.transform.Find("AddonTransporter/Radar-Transporter").gameObject.activeSelf);
            Assert.DoesNotContain(cargo, c => c.activeSelf);

            // SetPack shows only the matching slot: LogBig shows bigLogs at index 3, and
            // BarrelSerie then shows only index 6 and hides index 3.
            truck.SetPack(TransporterManager.transporterPack.LogBig);
            Assert.Equal(new[] { false, false, false, true, false, false, false }, System.Array.ConvertAll(cargo, c => c.activeSelf));
            truck.SetPack(TransporterManager.transporterPack.BarrelSerie);
            Assert.Equal(new[] { false, false, false, false, false, false, true }, System.Array.ConvertAll(cargo, c => c.activeSelf));
        }

        [Fact]
        public void PickingUpFillsTheBarStartsTheClockAndDeliveringEveryItemPaysTheRewardSavedAndStopsTheTruck()
        {
            PlayScene(PlayModes.TransporterNormal);
            logic.cargoLoss = true;
            int currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
            TransporterPack big = MapPack(TransporterManager.transporterPack.LogBig, "LogBig");
            TransporterPack second = MapPack(TransporterManager.transporterPack.BoxBig, "BoxBig");
            Start();
            GameObject point = new GameObject("Delivery");
            TransporterDeliveryPoint delivery = point.AddComponent<TransporterDeliveryPoint>();

            // With two packs out, the first pickup sets the fill to 0.5, hides the pack, plays the
            // pack particles and objective sound 4, and the clock reads 3 s.
            big.OnTriggerEnter(carBody);
            Assert.Equal(0.5f, transporter.hudFill.fillAmount);
            Assert.False(big.gameObject.activeSelf);
            Assert.True(transporter.packController.GetComponent<ParticleSystem>().isPlaying);
            Assert.True(ManagerAudio.Instance.objectiveStateFXClips[4].source[0].isPlaying);
            Assert.Equal(3f, transporter.chronometer.GetElapsedTime());
            // A full bar is a mission done: the next mission's values come in.
            second.OnTriggerEnter(carBody);
            // The bar resets to 0, missionAmount reads −1, logValue takes the mission's 40, and
            // the bonus title shows.
            Assert.Equal(0f, transporter.hudFill.fillAmount);
            Assert.Equal(-1, transporter.missionAmount);
            Assert.Equal(40, transporter.logValue);
            Assert.True(transporter.lbBonusTitle.activeSelf);

            // Two objective items out: a delivery then only tells how many are left.
            GameObject itemObject = Child(logic.missionObjectiveContainer, "Item");
            TransporterItem item = itemObject.AddComponent<TransporterItem>();
            Child(logic.missionObjectiveContainer, "Item2").AddComponent<TransporterItem>();
            // One step lets both new items start before the delivery counts them.
            Engine.Step();
            // While items are still out, the delivery only shows a banner and pays nothing yet.
            delivery.OnTriggerEnter(carBody);
            Assert.Equal("1 item to go!", UIManager.Instance.banner.text);
            Assert.Equal(currency, ManagerDAO.Instance.PlayerInfo.totalCurrency);

            // Collecting the item hides it, adds a 300 bonus and spawns particles at the
            // container's scale of 2.
            item.OnTriggerEnter(carBody);
            Assert.False(itemObject.activeSelf);
            Assert.Equal(300, transporter.bonusReward);
            Assert.Equal(new Vector3(2f, 2f, 2f), GameObject.Find("TransporterParticles(Clone)").transform.localScale);
            // The second delivery wins. It pays the 500 reward plus the 300 bonus, 800 in all, and
            // the increment label shows only the 500. Drag goes from 0.1 to 1 to stop the truck.
            delivery.OnTriggerEnter(carBody);
            Assert.True(logic.transporterInfo.IsWin);
            Assert.Equal(currency + 800, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Assert.Equal("500$", transporter.lbIncrement.text);
            Assert.Equal(1f, car.GetComponent<Rigidbody>().drag);
            bool uiReady = false;
            // The callback is set after the win and has fired by 2.6 s.
            transporter.onUiReady = () => uiReady = true;
            // At 1.3 s the broken wheel shows and the player's input is off.
            Engine.RunFor(1.3f);
            Assert.True(render.transform.Find("WHEEL_REAR_R_BROKEN").gameObject.activeSelf);
            Assert.False(car.GetComponent<AIM_CarInput>().enabled);
            Engine.RunFor(1.3f);
            Assert.True(uiReady);
            // The clock stopped on the delivery: no loss follows.
            Engine.RunFor(2f);
            Assert.True(logic.transporterInfo.IsWin);

            // After the restart the total still includes the 800, so the reward was saved to the
            // record.
            NextStart();
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            Assert.Equal(currency + 800, ManagerDAO.Instance.PlayerInfo.totalCurrency);
        }

        [Fact]
        public void RunningOutOfTimeLosesTheCargoAndALaterDeliveryPaysNothing()
        {
            // Challenge mode sets inChallenge, which the one step after Start makes readable.
            PlayScene(PlayModes.TransporterChallenge);
            logic.cargoLoss = true;
            int currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
            TransporterPack pack = MapPack(TransporterManager.transporterPack.LogSmall, "LogSmall");
            Start();
            GameObject point = new GameObject("Delivery");
            TransporterDeliveryPoint delivery = point.AddComponent<TransporterDeliveryPoint>();
            Engine.Step();
            Assert.True(transporter.inChallenge);
            pack.OnTriggerEnter(carBody);
            transporter.packInstance.GetComponent<TransporterPackController>().ShowPacks();
            Assert.True(render.transform.Find("LOG-1").gameObject.activeSelf);

            // Past the 3 s limit the LOG-1 mesh goes off and the run is not a win.
            Engine.RunFor(3.1f);
            Assert.False(render.transform.Find("LOG-1").gameObject.activeSelf);
            Assert.False(logic.transporterInfo.IsWin);
            // The failure clip entry is read before the loss sound plays and checked afterward, so
            // playing the sound must leave entry 1 unchanged.
            AudioClip failedClip = ManagerAudio.Instance.challengeStateFXClips[1].clip;
            Engine.RunFor(1.3f);
            Assert.Equal("You lost the cargo!", UIManager.Instance.banner.text);
            Assert.True(ManagerAudio.Instance.challengeStateFXSource.isPlaying);
            Assert.Same(failedClip, ManagerAudio.Instance.challengeStateFXClips[1].clip);

            // A delivery after the loss neither wins nor adds currency.
            delivery.OnTriggerEnter(carBody);
            Assert.False(logic.transporterInfo.IsWin);
            Assert.Equal(currency, ManagerDAO.Instance.PlayerInfo.totalCurrency);
        }

        [Fact]
        public void FlippingTheBarrelSeriesFailsTheRunResetsItAndPutsTheTruckBackAtTheStart()
        {
            PlayScene(PlayModes.TransporterChallenge);
            Start();
            // The setup is three-quarters full with two carried, the barrel series loaded and the
            // truck upside down, 180° about z.
            transporter.hudFill.fillAmount = 0.75f;
            transporter.amount = 2;
            transporter.selectedType = TransporterManager.transporterPack.BarrelSerie;
            car.transform.rotation = Quaternion.Euler(0f, 0f, 180f);

            // One step detects the flip: the loss banner shows, the fill and amount go to 0, and
            // the packs and Go prompt are hidden.
            Engine.Step();
            Assert.Equal("You lost the cargo!", UIManager.Instance.banner.text);
            Assert.Equal(0f, transporter.hudFill.fillAmount);
            Assert.Equal(0, transporter.amount);
            Assert.False(transporter.packInstance.activeSelf);
            Assert.False(transporter.firstTimeGo.gameObject.activeSelf);
            // Within three frames the truck is back at (5, 0, 5) and no longer flipped.
            Engine.RunFrames(3);
            Assert.Equal(new Vector3(5f, 0f, 5f), car.transform.position);
            Assert.False(car.GetComponent<CarController>().isFlipped);
            // Time.timeScale reads 1 once 2.1 s have passed.
            Engine.RunFor(2.1f);
            Assert.Equal(1f, Time.timeScale);
            // The next run's packs can be picked up again.
            transporter.Init();
            Assert.True(transporter.packInstance.activeSelf);
        }

        // The transporter challenge of the scene, its entry point and toast: the player drives in, takes it and gives gas.
        TransporterInGameManager TakeTransporterChallenge()
        {
            // The mode is Normal with the truck as the car asset, so taking the challenge is what
            // turns the run into a transporter run.
            PlayScene(PlayModes.Normal, true);
            logic.cargoLoss = true;
            transporter.selectedType = TransporterManager.transporterPack.LogBig;
            // The truck comes with its controls locked until the delivery waits for gas.
            car.GetComponent<AIM_CarInput>().enabled = false;
            MapPack(TransporterManager.transporterPack.LogBig, "LogBig");
            GameObject go = new GameObject("TransporterChallenge");
            // The challenge stays inactive until its type, missions and start point are set.
            go.SetActive(false);
            TransporterInGameManager challenge = go.AddComponent<TransporterInGameManager>();
            challenge.challengeID = ChallengeID.transporter_1;
            challenge.type = ChallengeType.transporter;
            challenge.transporterMissions = new[] { new StartNewMission() };
            // startPoint is a non-public field of ChallengeInGameManager, so it is set by
            // reflection to the manager's (5, 0, 5).
            typeof(ChallengeInGameManager).GetField("startPoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(challenge, transporter.startPoint);
            go.SetActive(true);
            logic.challengeEntryPointGroup = Child(logic.gameObject, "EntryPoints");
            GameObject hud = new GameObject("ChallengeToast", typeof(RectTransform));
            UIChallengeToast toast = hud.AddComponent<UIChallengeToast>();
            toast.challengeIcon = Child(hud, "Icon").AddComponent<Image>();
            toast.lbTrial = Child(hud, "Trial").AddComponent<TextMeshProUGUI>();
            toast.header = Child(hud, "Header");
            toast.recordContainer = Child(hud, "Record");
            ChallengeEntryPointTrigger entry = Child(logic.challengeEntryPointGroup, "EntryPoint").AddComponent<ChallengeEntryPointTrigger>();
            entry.challenge = ChallengeID.transporter_1;
            entry.type = ChallengeType.transporter;
            Engine.Step();

            // The car enters the entry point and the toast's button is clicked; 2.5 s later the
            // challenge waits for gas.
            entry.SendMessage("OnTriggerEnter", carBody);
            toast.ClickEntryButton();
            Engine.RunFor(2.5f);
            Assert.Equal(ChallengeState.WaitForGas, challenge.GetState());
            // From here on, the assertions and the calling tests use the player's current car. It
            // carries exactly one TransporterCar, stands at the start point, and has its input on.
            car = logic.PlayerCar;
            Assert.Single(car.GetComponents<TransporterCar>());
            Assert.Equal(transporter.startPoint.position, car.transform.position);
            Assert.Equal(3, transporter.logQuantity);
            Assert.True(transporter.inChallenge);
            Assert.True(car.GetComponent<AIM_CarInput>().enabled);
            // Full throttle on the current input moves the state to Playing within two frames.
            logic.currentCarInput.accelerate = 1f;
            Engine.RunFrames(2);
            Assert.Equal(ChallengeState.Playing, challenge.GetState());
            // The cargo is looked up by name under the current car's ParsedRenderer; for LogBig
            // only bigLogs, index 3, shows.
            Assert.Equal(new[] { false, false, false, true, false, false, false }, System.Array.ConvertAll(cargo, c => car.transform.Find("ParsedRenderer/" + c.name).gameObject.activeSelf));
            // The one pack is picked up with the current car's collider, so the cargo is aboard
            // when the challenge is returned.
            packs.transform.GetChild(0).GetComponent<TransporterPack>().OnTriggerEnter(car.GetComponent<Collider>());
            return challenge;
        }

        [Fact]
        public void TakingATransporterEntryPointLoadsTheCargoOnTheTruckAndADeliveryWinsTheChallengeWithItsRewardSaved()
        {
            TransporterInGameManager challenge = TakeTransporterChallenge();
            // The currency is read after the pickup, so only the delivery's payment is compared.
            int currency = ManagerDAO.Instance.PlayerInfo.totalCurrency;
            TransporterDeliveryPoint delivery = new GameObject("Delivery").AddComponent<TransporterDeliveryPoint>();
            Engine.Step();
            // The delivery ends the challenge in PostChallenge, shows the entry points again and
            // pays 500 plus 200.
            delivery.OnTriggerEnter(car.GetComponent<Collider>());

            Assert.Equal(ChallengeState.PostChallenge, challenge.GetState());
            Assert.True(logic.challengeEntryPointGroup.activeSelf);
            Assert.Equal(currency + 500 + 200, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Engine.RunFor(4f);
            Assert.True(logic.transporterInfo.IsWin);
            // The next run starts in the truck again, its packs on.
            challenge.InitClick();
            Engine.RunFor(2.5f);
            Assert.Equal(ChallengeState.WaitForGas, challenge.GetState());
            Assert.NotNull(logic.PlayerCar.GetComponent<TransporterCar>());
            Assert.True(transporter.packInstance.activeSelf);

            // After the restart the challenge is complete and the 700 is still in the record.
            NextStart();
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            Assert.True(ManagerChallenges.Instance.GetChallenge(ChallengeID.transporter_1).IsComplete());
            Assert.Equal(currency + 700, ManagerDAO.Instance.PlayerInfo.totalCurrency);
        }

        [Fact]
        public void ATransporterChallengeWhoseCargoIsLostEndsFailedAndUncompleted()
        {
            TransporterInGameManager challenge = TakeTransporterChallenge();
            // Running 3.1 s past the 3 s limit ends the challenge without completing it, and 1.3 s
            // later the banner shows the cargo loss.
            Engine.RunFor(3.1f);

            Assert.Equal(ChallengeState.PostChallenge, challenge.GetState());
            Assert.False(ManagerChallenges.Instance.GetChallenge(ChallengeID.transporter_1).IsComplete());
            Engine.RunFor(1.3f);
            Assert.Equal("You lost the cargo!", UIManager.Instance.banner.text);
        }
    }
}
