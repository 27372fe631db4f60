/*
 * Drives the car features of the booted game through scene objects built in code: garage browsing,
 * cameras and veils, car records and their saving, unlocking by distance or by challenges, buying
 * and claiming, the purchase cinematic, toasts, the orbit camera, the vehicle loader and the
 * garage backdrop. OpenGarage creates each object inactive, sets its fields, and only then
 * activates it, because Unity runs Awake and OnEnable for added components on activation. It then
 * shows the garage through Navigation and runs half a second so the transition ends. SavedRecord
 * reads the records back into a fresh CarsInfo_Persistent to prove a change reached storage.
 * Counts such as 1/2 are owned cars over the two distance cars.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class CarsTests : EngineTest
    {
        /// <summary>
        /// Builds the back and front veil cameras, each given to its position component, and a
        /// VeilActivation holding two inactive PB_Veil objects. The back camera starts disabled so
        /// that enabling it can be seen. fadeTime is 0.5 s and cornerMoveTime 1 s.
        /// </summary>
        static VeilActivation MakeVeils(out Camera backCamera)
        {
            backCamera = new GameObject("BackVeilCamera").AddComponent<Camera>();
            backCamera.gameObject.AddComponent<VeilBack_CameraPosition>().VeilCameraRef = backCamera;
            backCamera.enabled = false;
            var frontCamera = new GameObject("FrontVeilCamera").AddComponent<Camera>();
            frontCamera.gameObject.AddComponent<VeilFront_CameraPosition>().VeilCameraRef = frontCamera;
            var veils = new GameObject("Veils").AddComponent<VeilActivation>();
            veils.fadeTime = 0.5f;
            veils.cornerMoveTime = 1f;
            foreach (bool back in new[] { true, false })
            {
                var veil = new GameObject(back ? "BackVeil" : "FrontVeil");
                veil.AddComponent<MeshRenderer>();
                veil.SetActive(false);
                if (back) veils.BackVeil = veil.AddComponent<PB_Veil>(); else veils.FrontVeil = veil.AddComponent<PB_Veil>();
            }
            return veils;
        }

        /// <summary>
        /// Creates a named child and returns its T, reusing a component the new object already has.
        /// That lets T be Transform, which every GameObject already has and AddComponent cannot add
        /// a second time.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// Gives a Cinemachine virtual camera child; the garage camera setups and the first pool
        /// car's CarCamera are made with it.
        /// </summary>
        static Cinemachine.CinemachineVirtualCamera VirtualCamera(GameObject parent, string name) => Child<Cinemachine.CinemachineVirtualCamera>(parent, name);

        /// <summary>
        /// Set by OpenGarage so that the tests can reach the car display, the garage cameras and
        /// the carousel after the garage is open.
        /// </summary>
        GarageDummiesReferences display;
        GarageCamera garageCamera;
        UIGarageScroll scroll;

        // The booted game and the garage scene: the car display with one car of the pool per
        // catalogue car (the first with a camera of its own), the garage cameras, and the garage
        // screen with its buttons, requirements and carousel, shown through Navigation.
        static void Boot()
        {
            // Tests call Boot first to change saved data before OpenGarage, which calls Boot
            // again; both calls use the same Managers.Instance.
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
        }

        UIGarage OpenGarage()
        {
            Boot();
            // Scene objects the garage is shown with; the tests later fire camera events through
            // CameraController.instance.
            new GameObject("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
            new GameObject("MenuVisibility", typeof(MenuVisibility));
            new GameObject("CameraController", typeof(CameraController));

            GameObject stage = new GameObject("Stage");
            // The display's ground is the BoxCollider that Child added. Its car position is (0, 0,
            // 4), the point the camera test checks the garage camera target against.
            display = Child<BoxCollider>(stage, "GarageDummies").gameObject.AddComponent<GarageDummiesReferences>();
            display.ground = display.GetComponent<BoxCollider>();
            display.carPosition = Child<Transform>(stage, "CarPosition");
            display.carPosition.position = new Vector3(0f, 0f, 4f);
            var pool = new List<CarStatus>();
            // Each pool car is built inactive with a Rigidbody and a Model child, and is activated
            // only after its fields are set. The order car_000, car_001, car_002 is the order the
            // tests browse left and right.
            foreach (CarID carID in new[] { CarID.car_000, CarID.car_001, CarID.car_002 })
            {
                GameObject go = new GameObject(carID.ToString(), typeof(Rigidbody));
                go.SetActive(false);
                go.transform.SetParent(stage.transform);
                CarStatus car = go.AddComponent<CarStatus>();
                car.carID = carID;
                car.carModel = Child<Transform>(go, "Model").gameObject;
                // Only the first car gets its own CarCamera; the purchase test later reads that
                // camera's priority.
                if (pool.Count == 0) VirtualCamera(go, "CarCamera");
                go.SetActive(true);
                pool.Add(car);
            }

            GameObject cameras = new GameObject("GarageCamera");
            cameras.SetActive(false);
            garageCamera = cameras.AddComponent<GarageCamera>();
            // The setups are in the order Main, Garage, Garage_purchase, so the tests read them at
            // indices 0, 1 and 2. All start at priority 0, so any later priority comes from the
            // garage code.
            garageCamera.camerasSetup = new[] { GarageCamera.Placement.Main, GarageCamera.Placement.Garage, GarageCamera.Placement.Garage_purchase }
                .Select(placement => new GarageCamera.CameraSetup { placement = placement, camera = VirtualCamera(cameras, placement.ToString()), timeTransition = 1f }).ToArray();
            foreach (var setup in garageCamera.camerasSetup) setup.camera.m_Priority = 0;
            cameras.SetActive(true);

            GameObject root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            GameObject screen = new GameObject("UIGarage", typeof(Canvas));
            screen.SetActive(false);
            screen.transform.SetParent(root.transform);
            UIGarage garage = screen.AddComponent<UIGarage>();
            // The interaction and play buttons each get DriveIt, Claim and Buy children; the tests
            // check the interaction button.
            foreach (string name in new[] { "Interaction", "Play" })
            {
                var button = Child<UIGarageInteractionBtn>(screen, name);
                button.driveItButton = Child<Button>(button.gameObject, "DriveIt");
                button.claimButton = Child<Button>(button.gameObject, "Claim");
                button.buyButton = Child<Button>(button.gameObject, "Buy");
                if (name == "Interaction") garage.interactionBtn = button; else garage.playBtn = button;
            }
            // A DriveLocked child is placed under the interaction button; garage.driveLocked is
            // later asserted shown for a car not yet owned.
            Child<Transform>(garage.interactionBtn.gameObject, "DriveLocked");
            garage.requirements = Child<UIGarageRequirements>(screen, "Requirements");
            garage.requirements.lbDistance = Child<TMPro.TextMeshProUGUI>(garage.requirements.gameObject, "Distance");
            garage.requirements.lbChallenges = Child<TMPro.TextMeshProUGUI>(garage.requirements.gameObject, "Challenges");
            garage.btnCustomization = Child<AnimatedButton>(screen, "Customize");
            garage.btnCustomization.button = garage.btnCustomization.gameObject.AddComponent<Button>();
            garage.btnSubscription = Child<Button>(screen, "Subscription");
            garage.btnDailyReward = Child<Button>(screen, "Daily");
            garage.carsPool = pool.ToArray();

            // The carousel is built inactive. It gets content of 300 by 100, a linear curve with
            // 0.2 s to centre, left and right buttons, and a tile set as scrollItemPrefab.
            GameObject carousel = new GameObject("Carousel");
            carousel.SetActive(false);
            carousel.transform.SetParent(screen.transform);
            scroll = carousel.AddComponent<UIGarageScroll>();
            scroll.scroll = Child<RectTransform>(carousel, "Scroll").gameObject.AddComponent<ScrollRect>();
            scroll.scroll.content = Child<RectTransform>(scroll.scroll.gameObject, "Content");
            scroll.scroll.content.sizeDelta = new Vector2(300f, 100f);
            scroll.scrollReposition = Child<UIScrollReposition>(carousel, "Reposition");
            scroll.scrollReposition.scrollRect = scroll.scroll;
            scroll.scrollReposition.curveToCenter = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            scroll.scrollReposition.timeToCenter = 0.2f;
            scroll.btLeft = Child<Button>(carousel, "Left");
            scroll.btRight = Child<Button>(carousel, "Right");
            GameObject tile = new GameObject("Tile");
            tile.SetActive(false);
            var item = tile.AddComponent<UIGarageScrollItem>();
            item.rectTransform = tile.AddComponent<RectTransform>();
            item.spCarIconRaw = Child<RawImage>(tile, "Icon");
            item.canvasGroup = tile.AddComponent<CanvasGroup>();
            item.warningUnlockedParent = Child<Transform>(tile, "Warning").gameObject;
            item.selectedBG = Child<Transform>(tile, "Selected").gameObject;
            item.lockedIcon = Child<Transform>(tile, "Locked").gameObject;
            item.fadeBG = Child<Transform>(tile, "Fade").gameObject;
            scroll.scrollItemPrefab = item;
            tile.SetActive(true);
            carousel.SetActive(true);
            // The screen is activated last, so every child field is set when its components start.
            screen.SetActive(true);

            // The navigation manager is added after the screen exists and the screen is registered
            // under ScreenID.Garage. One step runs before navigating, and the 0.5 s run lets the
            // transition finish.
            root.AddComponent<UINavigationManager>();
            Navigation.instance.screens.Add(new Navigation.ScreenEntry { screenID = ScreenID.Garage, panel = garage });
            Engine.Step();
            Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.Garage);
            Engine.RunFor(0.5f);
            return garage;
        }

        [Fact]
        public void BrowsingTheGarageShowsEachCarAloneMovesTheCameraAndDrivingItKeepsTheChoice()
        {
            Boot();
            // Saved state before opening: car_001 is selected but left unowned, and car_002 is
            // owned.
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_001;
            ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).owned = true;
            UIGarage garage = OpenGarage();
            CarStatus[] pool = garage.carsPool;

            // Shown, the garage frames the garage camera and shows the saved car alone.
            Assert.Equal(CarID.car_001, garage.currentSelectedCar.carID);
            // Pool index 1 is car_001. The Garage setup gets priority 10, and because car_001 is
            // not owned, DriveIt is hidden while the locked mark and the requirements show.
            Assert.Equal(new[] { false, true, false }, pool.Select(car => car.gameObject.activeSelf));
            Assert.Equal(10, garageCamera.camerasSetup[1].camera.m_Priority);
            Assert.False(garage.interactionBtn.driveItButton.gameObject.activeSelf);
            Assert.True(garage.driveLocked.activeSelf);
            Assert.True(garage.requirements.gameObject.activeSelf);

            // Left moves to car_000, which can be driven, so DriveIt shows and the requirements
            // hide. The camera target minus its offset must equal the display's car position.
            scroll.btLeft.onClick.Invoke();
            Engine.RunFor(0.5f);
            Assert.Equal(new[] { true, false, false }, pool.Select(car => car.gameObject.activeSelf));
            Assert.Equal(display.carPosition.position, garageCamera.GetTarget() - garageCamera.offset);
            Assert.True(garage.interactionBtn.driveItButton.gameObject.activeSelf);
            Assert.False(garage.requirements.gameObject.activeSelf);
            // Two presses right reach car_002 at the far end, so the scroll's normalized position
            // is 1.
            scroll.btRight.onClick.Invoke();
            scroll.btRight.onClick.Invoke();
            Engine.RunFor(0.5f);
            Assert.Equal(new[] { false, false, true }, pool.Select(car => car.gameObject.activeSelf));
            Assert.Equal(1f, scroll.scroll.horizontalNormalizedPosition, 3);

            // A purchase moves the camera to the purchase view.
            CameraController.instance.FireEvent(CameraController.CAMERA_CAR_PURCHASED, 1.5f);
            // The purchase view goes to 101, main to 99 and the first car's own camera to 98, all
            // above the garage view's 10.
            Assert.Equal(101, garageCamera.camerasSetup[2].camera.m_Priority);
            Assert.Equal(99, garageCamera.camerasSetup[0].camera.m_Priority);
            Assert.Equal(98, pool[0].transform.Find("CarCamera").GetComponent<Cinemachine.CinemachineVirtualCamera>().m_Priority);

            // DriveIt stores the shown car as the selected one, and running Init again reads that
            // selection back.
            garage.DriveIt();
            Assert.Equal(CarID.car_002, ManagerDAO.Instance.PlayerInfo.selectedCar);
            scroll.Init();
            Assert.Equal(CarID.car_002, garage.currentSelectedCar.carID);
        }

        [Fact]
        public void TheBackVeilFadesInWithItsCameraAndAfterTheCameraMovesFadesOutAndGoes()
        {
            var veils = MakeVeils(out Camera backCamera);
            // The veil starts fully transparent, so the fade in runs from 1 to 0.
            veils.BackVeil.Transparency = 1f;

            veils.EnableVeil();
            // The coroutine is started on the veils component, and its handle is stored in
            // cDelayedInactiveVeil.
            veils.cDelayedInactiveVeil = veils.StartCoroutine(veils.DisablerAfterCameraTransition());
            Assert.True(veils.BackVeil.gameObject.activeSelf);
            Assert.True(backCamera.enabled);
            // At 0.7 s, past fadeTime 0.5, the veil is opaque.
            Engine.RunFor(0.7f);
            Assert.Equal(0f, veils.BackVeil.Transparency);

            // At 1.2 s the veil is still there. By 1.7 s, past cornerMoveTime 1 plus fadeTime 0.5,
            // it has faded out and been deactivated, and its camera is disabled.
            Engine.RunFor(0.5f);
            Assert.True(veils.BackVeil.gameObject.activeSelf);
            Engine.RunFor(0.5f);
            Assert.Equal(1f, veils.BackVeil.Transparency);
            Assert.False(veils.BackVeil.gameObject.activeSelf);
            Assert.False(backCamera.enabled);
        }

        [Fact]
        public void CarRecordsKeepTheirStateAcrossASave()
        {
            var raised = new List<(CarID, CarInfo_DAO.UnlockReason, bool)>();
            // Assigning replaces the static handler, so only this record's change is collected.
            CarInfo_DAO.CarReadyToUnlockChanged = (id, reason, value) => raised.Add((id, reason, value));
            var car = new CarInfo_DAO { carID = CarID.car_004, owned = true, carBodyColor = Color.red, metersDrivenWithThisCar = 750f, wheelID = "w2", purchasedSkins = new[] { "s1" } };
            // A new record holds default(Color), so reading red back shows the colour was stored.
            Assert.Equal(default(Color), new CarInfo_DAO().carBodyColor);
            // SetReadyToClaim raises the handler once with the car, the reason and the value. The
            // skin is added to the record's Data as well as to purchasedSkins.
            car.SetReadyToClaim(true, CarInfo_DAO.UnlockReason.DailyReward);
            car.Data.skins.Add(new KeyValuePair<string, CarInfo_Persistent.Skin>("s1", new CarInfo_Persistent.Skin { Purchased = true }));
            // Writes a one-car list, with empty shop items, to file and cloud.
            new CarsInfo_Persistent { carInfoDAOs = new List<CarInfo_DAO> { car }, shopItemDAOs = new List<ShopItem_DAO>() }.SetDataToFileAndCloud();
            Assert.Equal(new[] { (CarID.car_004, CarInfo_DAO.UnlockReason.DailyReward, true) }, raised);

            // A fresh object is read from file, so every value asserted below comes from storage;
            // GetDataFromFile reports success.
            var saved = new CarsInfo_Persistent();
            Assert.True(saved.GetDataFromFile());
            CarInfo_DAO read = saved.carInfoDAOs[0];
            Assert.Equal((CarID.car_004, true, true, CarInfo_DAO.UnlockReason.DailyReward, Color.red, 750f, "w2", "s1"),
                (read.carID, read.owned, read.readyToClaim, read.unlockReason, read.carBodyColor, read.metersDrivenWithThisCar, read.wheelID, read.purchasedSkins[0]));
            Assert.True(read.Data.skins[0].Value.Purchased);
            // temporal is false on a record read back.
            Assert.False(read.temporal);
        }
        /// <summary>
        /// Reads the car list from file into a new object and returns the record for carID, or null
        /// from List.Find when none matches.
        /// </summary>
        static CarInfo_DAO SavedRecord(CarID carID)
        {
            var saved = new CarsInfo_Persistent();
            Assert.True(saved.GetDataFromFile());
            return saved.carInfoDAOs.Find(x => x.carID == carID);
        }

        [Fact]
        public void TheCatalogueListsTheDistanceCarsAndDrivingTheirDistanceUnlocksThem()
        {
            Boot();
            ManagerCarInfo cars = ManagerCarInfo.Instance;
            CarInfo car = cars.GetCarInfoByCarID(CarID.car_001);
            // Only car_000 and car_001 are distance cars. car_001 has one milestone at 3000000
            // meters and 100 percent, and its price milestones are 500, 1000 and 1500 meters.
            Assert.Equal(new[] { CarID.car_000, CarID.car_001 }, cars.carInfoListDistance.Select(x => x.carID));
            Assert.Equal((CarID.car_001, 3000000, 100f), (cars.distanceMilestonesList.Single().carID, cars.distanceMilestonesList[0].meters, cars.distanceMilestonesList[0].percentage));
            Assert.Equal(new[] { 500f, 1000f, 1500f }, car.carPrice.milestone_meters);
            Assert.Same(car, cars.GetNextCarToUnlockByDistance());

            PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
            // One meter short of car.meters leaves the car neither owned nor ready. Reaching
            // car.meters exactly makes it owned directly, not ready to claim, empties the
            // milestones and leaves no next car.
            player.totalMetersDriven = car.meters - 1;
            Assert.False(car.IsOwned() || car.IsReadyToClaim());
            player.totalMetersDriven = car.meters;
            Assert.True(car.IsOwned());
            Assert.False(car.IsReadyToClaim());
            Assert.Empty(cars.distanceMilestonesList);
            Assert.Null(cars.GetNextCarToUnlockByDistance());
            // The unlock must also reach storage.
            Assert.True(SavedRecord(CarID.car_001).owned);
        }

        [Fact]
        public void ACarThatNeedsTwoChallengesIsReadyOnceBothAreDoneAndClaimingItTwiceKeepsItOwned()
        {
            Boot();
            int tutorialShows = 0;
            // Counts each dispatch of the tutorial message; the test expects exactly one.
            com.ootii.Messages.MessageDispatcher.AddListener("ShowUnlockedCarInTutorialFastTest", (System.Action)(() => tutorialShows++));
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_002;
            List<ManagerChallengeData.ChallengeStateData> states = ManagerChallenges.Instance.GetChallengeData().challengeStates;
            // Each pass first checks that car_002 is not ready yet, then marks the challenge
            // completed before announcing it. The second pass therefore shows that one of the two
            // challenges is not enough.
            foreach (ChallengeID challenge in new[] { ChallengeID.radar_1, ChallengeID.destruction_1 })
            {
                Assert.False(ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).readyToClaim);
                states.Add(new ManagerChallengeData.ChallengeStateData { challengeID = challenge, state = ManagerChallengeData.ChallengeState.COMPLETED });
                ManagerChallenges.ChallengeCompleted(challenge);
            }
            CarInfo_DAO record = ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002);
            // Both challenges done: the car is ready with ConditionsCompleted but not owned, the
            // tutorial showed once, and the ready flag is saved.
            Assert.Equal((true, CarInfo_DAO.UnlockReason.ConditionsCompleted, false, 1), (record.readyToClaim, record.unlockReason, record.owned, tutorialShows));
            Assert.True(SavedRecord(CarID.car_002).readyToClaim);

            UIGarage garage = OpenGarage();
            // A car that is ready to claim shows Claim on the interaction button.
            Assert.True(garage.interactionBtn.claimButton.gameObject.activeSelf);
            var owned = new List<CarID>();
            var claimed = new List<CarID>();
            CarInfo_DAO.CarOwned += owned.Add;
            CarInfo_DAO.CarClaimed += claimed.Add;
            // Claiming twice: the second claim must leave the car owned, with Claim hidden and
            // DriveIt shown.
            for (int claim = 0; claim < 2; claim++)
            {
                garage.ClaimCar();
                Engine.RunFor(1f);
                Assert.Equal((true, false), (record.owned, record.readyToClaim));
                Assert.False(garage.interactionBtn.claimButton.gameObject.activeSelf);
                Assert.True(garage.interactionBtn.driveItButton.gameObject.activeSelf);
            }
            // The handlers are removed so the static events keep no test lists; only the first car
            // raised by each event is checked.
            CarInfo_DAO.CarOwned -= owned.Add;
            CarInfo_DAO.CarClaimed -= claimed.Add;
            Assert.Equal(CarID.car_002, owned[0]);
            Assert.Equal(CarID.car_002, claimed[0]);
            Assert.True(SavedRecord(CarID.car_002).owned);
        }

        [Fact]
        public void BuyingACarTakesItsPriceOnlyWhenThePlayerHasItAndAPausedPurchaseIsAnnouncedOnResume()
        {
            Boot();
            PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
            var bought = new List<CarID>();
            System.Action<CarID> onBought = bought.Add;
            ManagerCarInfo.OnCarPurchased += onBought;
            try
            {
                // 2 credits is short of the price, so nothing changes and no event is raised.
                // Later, 5 credits leave 2 after buying, so the price is 3.
                player.totalCurrency = 2;
                Assert.False(ManagerCarInfo.Instance.PurchaseCar(CarID.car_001));
                Assert.Equal((2, false), (player.totalCurrency, ManagerDAO.Instance.GetCarInfo_Data(CarID.car_001).owned));
                Assert.Empty(bought);

                // Bought while the game is paused, the event waits for the resume.
                player.totalCurrency = 5;
                // After ApplicationPause the purchase applies at once to currency and ownership,
                // but OnCarPurchased is held until ApplicationResume.
                ManagerCarInfo.Instance.ApplicationPause();
                Assert.True(ManagerCarInfo.Instance.PurchaseCar(CarID.car_001));
                Assert.Equal((2, true), (player.totalCurrency, ManagerDAO.Instance.GetCarInfo_Data(CarID.car_001).owned));
                Assert.Empty(bought);
                ManagerCarInfo.Instance.ApplicationResume();
                Assert.Equal(new[] { CarID.car_001 }, bought);
                Assert.True(SavedRecord(CarID.car_001).owned);
                // Buying a car already owned fails and takes nothing.
                Assert.False(ManagerCarInfo.Instance.PurchaseCar(CarID.car_001));
                Assert.Equal(2, player.totalCurrency);
            }
            finally { ManagerCarInfo.OnCarPurchased -= onBought; }
        }

        [Fact]
        public void ThePurchaseCinematicShowsTheLastCarNotBoughtAndHandsBackAfterItsCallback()
        {
            Boot();
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_000;
            UIGarage garage = OpenGarage();
            // Relabels the third pool car as car_003, so the pool holds car_000, car_001 and
            // car_003.
            garage.carsPool[2].carID = CarID.car_003;
            GameObject rig = new GameObject("CarPurchase");
            // The rig is built inactive, with the purchase camera brain disabled and the private
            // canvasCamera set by reflection before activation; one step lets it start.
            rig.SetActive(false);
            var cinematic = rig.AddComponent<CameraCarPurchase>();
            cinematic.carPurchase_director = rig.AddComponent<UnityEngine.Playables.PlayableDirector>();
            cinematic.carPurchase_Camera = Child<Cinemachine.CinemachineBrain>(rig, "PurchaseCamera");
            cinematic.carPurchase_Camera.gameObject.AddComponent<UnityEngine.Rendering.PostProcessing.PostProcessLayer>();
            cinematic.carPurchase_Camera.enabled = false;
            Camera canvasCamera = Child<Camera>(rig, "CanvasCamera");
            typeof(CameraCarPurchase).GetField("canvasCamera", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cinematic, canvasCamera);
            rig.SetActive(true);
            Engine.Step();
            // Keeps the main camera's field of view so the test can check it is restored after the
            // cinematic.
            float fov = garageCamera.camerasSetup[0].camera.m_Lens.FieldOfView;

            int called = 0;
            CameraCarPurchase.ShowAnimation(() => called++);
            // During the cinematic only pool index 2 is shown, the purchase camera takes over and
            // the canvas camera is off.
            Assert.Equal(new[] { false, false, true }, garage.carsPool.Select(car => car.gameObject.activeSelf));
            Assert.True(cinematic.carPurchase_Camera.enabled);
            Assert.False(canvasCamera.enabled);
            // Halving the field of view checks that finishing restores the kept value.
            garageCamera.camerasSetup[0].camera.m_Lens.FieldOfView = fov / 2;

            // The callback runs once on finish, and after 0.5 s the cameras have handed back.
            cinematic.FinishCameraCarPurchase();
            Assert.Equal(1, called);
            Engine.RunFor(0.5f);
            Assert.False(cinematic.carPurchase_Camera.enabled);
            Assert.True(canvasCamera.enabled);
            Assert.Equal(fov, garageCamera.camerasSetup[0].camera.m_Lens.FieldOfView);

            // The collection count after a purchase: owned over the cars that distance unlocks.
            GameObject panel = new GameObject("CollectionScreen");
            var collection = panel.AddComponent<UICarPurchaseAnimation>();
            collection.screenPanel = Child<RectTransform>(panel, "Screen");
            collection.collectionPanel = Child<RectTransform>(panel, "Collection");
            collection.photoImage = Child<RawImage>(panel, "Photo");
            collection.currentCarsLabel = Child<TMPro.TextMeshProUGUI>(panel, "Count");
            // Prepare writes 1/2, one of the two distance cars owned, and hides the collection
            // panel. Unlocking car_001 and updating the label gives 2/2.
            collection.Prepare();
            Assert.Equal("1/2", collection.currentCarsLabel.text);
            Assert.False(collection.collectionPanel.gameObject.activeSelf);
            ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_001).UnlockCar();
            collection.UpdateCurrentCarsLabel();
            Assert.Equal("2/2", collection.currentCarsLabel.text);
        }
        [Fact]
        public void TheNewCarToastOpensTheGarageOnItsCar()
        {
            UIGarage garage = OpenGarage();
            var toast = new GameObject("NewCarToast").AddComponent<UINewCarToast>();
            toast.carID = CarID.car_002;
            // GoToGarage with car_002 selects that car in the open garage, and its pool object at
            // index 2 is shown after 0.5 s.
            toast.GoToGarage();
            Engine.RunFor(0.5f);
            Assert.Equal(CarID.car_002, garage.currentSelectedCar.carID);
            Assert.True(garage.carsPool[2].gameObject.activeSelf);
        }
        [Fact]
        public void TheGarageCardCountsOwnedCarsAndWarnsWhileOneWaitsToBeClaimed()
        {
            Boot();
            GameObject go = new GameObject("GarageCard");
            var card = go.AddComponent<UIGarageCard>();
            card.lbCars = Child<TMPro.TextMeshProUGUI>(go, "Cars");
            card.warningLabel = Child<RectTransform>(go, "Warning");
            // Setup shows one of two distance cars owned and no warning. The label and the warning
            // then follow the record's changes without another Setup call.
            card.Setup();
            Assert.Equal(("1/2", false), (card.lbCars.text, card.warningLabel.gameObject.activeSelf));

            CarInfo car = ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_001);
            car.carPersistentData.SetReadyToClaim(true, CarInfo_DAO.UnlockReason.DailyReward);
            Assert.Equal(("1/2", true), (card.lbCars.text, card.warningLabel.gameObject.activeSelf));
            car.UnlockCar();
            Assert.Equal(("2/2", false), (card.lbCars.text, card.warningLabel.gameObject.activeSelf));
        }
        /// <summary>
        /// Builds a phase-2 row whose own CanvasGroup serves as the check mark, with progress text,
        /// background, glow and icon children.
        /// </summary>
        static UIProgressToast.RowPhase2 Row(GameObject parent, string name)
        {
            GameObject row = Child<CanvasGroup>(parent, name).gameObject;
            return new UIProgressToast.RowPhase2 { txtProgress = Child<TMPro.TextMeshProUGUI>(row, "Progress"), imgBackground = Child<Image>(row, "Background"), imgGlow = Child<Image>(row, "Glow"), cgCheck = row.GetComponent<CanvasGroup>(), icon = Child<Image>(row, "Icon") };
        }

        [Fact]
        public void TheProgressToastFillsTheMilestoneListsTheThreeAndHandsThePlacementBack()
        {
            Boot();
            GameObject root = new GameObject("Toasts", typeof(Canvas));
            GameObject go = Child<CanvasGroup>(root, "ProgressToast").gameObject;
            // The toast object is inactive while its fields are set.
            go.SetActive(false);
            var toast = go.AddComponent<UIProgressToast>();
            toast.mainPanel = go.GetComponent<CanvasGroup>();
            toast.imgCarThumbnail = Child<Image>(go, "Thumbnail");
            toast.durationPhase1 = 1f;
            toast.durationPhase2 = 1f;
            // The trial icon sprite is later expected on the challenges row, compared by
            // reference.
            toast.imgIconTrial = Sprite.Create(null, new Rect(), Vector2.zero, 100f);
            GameObject phase1 = Child<CanvasGroup>(go, "Phase1").gameObject;
            toast.cPhase1 = new UIProgressToast.ComponentsPhase1 { cgMainPanel = phase1.GetComponent<CanvasGroup>(), imgIconKm = Child<Image>(phase1, "Km"), imgIconBp = Child<Image>(phase1, "Bp"), imgIconChallenge = Child<Image>(phase1, "Challenge"), txtMilestone = Child<TMPro.TextMeshProUGUI>(phase1, "Milestone"), imgCircleFill = Child<Image>(phase1, "Circle") };
            GameObject phase2 = Child<CanvasGroup>(go, "Phase2").gameObject;
            toast.cPhase2 = new UIProgressToast.ComponentsPhase2 { cgMainPanel = phase2.GetComponent<CanvasGroup>(), rowDistance = Row(phase2, "Distance"), rowBlueprints = Row(phase2, "Blueprints"), rowChallenges = Row(phase2, "Challenges"), colorCompleted = Color.green, colorNotCompleted = Color.black };
            toast.cPhase3 = new UIProgressToast.ComponentsPhase3 { cgMainPanel = Child<CanvasGroup>(go, "Phase3") };
            AdvancedToastsManager manager = root.AddComponent<AdvancedToastsManager>();

            UIProgressToast.ProgressToastData Data() => new UIProgressToast.ProgressToastData
            {
                toastType = typeof(UIProgressToast), placement = AdvancedToastsManager.ToastPlacement.CarProgress, priority = AdvancedToastsManager.ToastPriority.UnlockProgress,
                carID = CarID.car_001, milestoneType = UIProgressToast.MilestoneType.Distance, totalMeters = 3000, metersProgress = 1500f,
                challengeType = ChallengeType.trial, totalChallenges = 2, challengeProgress = 2
            };
            // The same data is shown twice for one placement, so the second toast waits until the
            // first leaves.
            manager.ShowToast(Data());
            manager.ShowToast(Data());
            // At 1.5 s phase 1 (1 s) is over and phase 2 is showing. The circle fill is 1500 of
            // 3000 meters, or 0.5, and the km icon shows for a distance milestone.
            Engine.RunFor(1.5f);
            Assert.Equal(0.5f, toast.cPhase1.imgCircleFill.fillAmount, 2);
            Assert.True(toast.cPhase1.imgIconKm.gameObject.activeSelf && !toast.cPhase1.imgIconBp.gameObject.activeSelf);
            // Distance at 1500/3000 is incomplete, so its background takes colorNotCompleted,
            // black. Challenges at 2/2 show the check at alpha 1.
            Assert.Equal(("1500/3000", "2/2"), (toast.cPhase2.rowDistance.txtProgress.text, toast.cPhase2.rowChallenges.txtProgress.text));
            Assert.Equal((Color.black, 1f), (toast.cPhase2.rowDistance.imgBackground.color, toast.cPhase2.rowChallenges.cgCheck.alpha));
            Assert.Same(toast.imgIconTrial, toast.cPhase2.rowChallenges.icon.sprite);

            // Not complete, it leaves after phase 2 and the next toast of its placement follows.
            Engine.RunFor(1.5f);
            // By 3 s the first toast is gone, since phase 2 ended at 2 s. Within 2 s more, the
            // queued toast shows on the same object.
            Assert.False(go.activeSelf);
            Engine.RunFor(2f);
            Assert.True(go.activeSelf);
        }
        [Fact]
        public void DraggingTheOrbitedCameraMovesItSidewaysAndUpWithinItsLimitsAndReportsTheCapture()
        {
            var orbiter = new GameObject("Orbiter").AddComponent<CameraOrbiter>();
            Camera camera = Child<Camera>(orbiter.gameObject, "Camera");
            camera.transform.position = new Vector3(0f, 1f, -5f);
            int captured = 0, released = 0;
            // The camera may move from -4 to 4 sideways and from 0 to 5 up, and each callback
            // counts one capture or release.
            orbiter.Configure(camera, new CameraOrbiter.AngleConstraints { xMin = -4f, xMax = 4f, yMin = 0f, yMax = 5f, zoomMin = 1f, zoomMax = 10f },
                Vector3.zero, Vector3.forward, camera.transform.position, () => captured++, () => released++);
            Engine.Step();

            var finger = new PointerEventData(null) { pointerId = 0 };
            // Input.touches feeds finger 0 at (100, 100); the down event starts the drag from
            // there.
            Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(100f, 100f) } };
            orbiter.OnPointerDown(finger);
            Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(101f, 101f) } };
            Engine.Step();
            // A one-pixel diagonal move takes the camera from (0, 1, -5) to (2.5, 3.5, -5), which
            // is 2.5 units per pixel on each axis, with z unchanged.
            Assert.Equal(new Vector3(2.5f, 3.5f, -5f), camera.transform.position);
            Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(104f, 101f) } };
            Engine.Step();
            // Three more pixels right would give x 10, so x stops at xMax 4; y stays at 3.5,
            // inside 0 to 5.
            Assert.Equal(new Vector3(4f, 3.5f, -5f), camera.transform.position);

            orbiter.OnPointerUp(finger);
            Input.touches = null;
            // One capture on the press and one release on the lift.
            Assert.Equal((1, 1), (captured, released));
        }

        [Fact]
        public void TheVehicleLoaderPutsTheSelectedCarEquippedOnItsSpawnPoint()
        {
            Boot();
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_001;
            // The prefab sits under an inactive parent so it is not live in the scene. It is set
            // as the asset of playerCarsAddress entry 1, the entry the loader uses for car_001
            // here.
            GameObject assets = new GameObject("Assets");
            assets.SetActive(false);
            GameObject prefab = Child<Rigidbody>(assets, "car_001_PlayerCar").gameObject;
            prefab.AddComponent<CarStatus>().carID = CarID.car_001;
            LRAssetAccess.Singleton.playerCarsAddress[1].componentReferencesls[0].componentPrefabReference.Asset = prefab;
            var loader = new GameObject("VehicleLoader").AddComponent<VehicleLoader>();
            loader.vehicleSpawnPoint = new GameObject("SpawnPoint").transform;
            loader.vehicleSpawnPoint.position = new Vector3(1f, 0f, 2f);

            // Five frames let the loader load and spawn. Exactly one car becomes the spawn point's
            // child, equipped and at (1, 0, 2).
            Engine.RunFrames(5);
            Assert.Equal(1, loader.vehicleSpawnPoint.childCount);
            CarStatus car = loader.vehicleSpawnPoint.GetChild(0).GetComponent<CarStatus>();
            Assert.Equal((CarID.car_001, true, new Vector3(1f, 0f, 2f)), (car.carID, car.isEquiped, car.transform.position));
        }

        [Fact]
        public void TheGarageBackdropIsTheOneOfTheMapSectorThePlayerIsIn()
        {
            Boot();
            new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
            // An ActionPhaseLogic exists first, and the level manager then reports a finished
            // Mountain load before the backdrop starts.
            Singleton<LevelManager>.Instance.onLoadFinished(Zone.Mountain);
            GameObject go = new GameObject("GarageBackground");
            go.SetActive(false);
            var backdrop = go.AddComponent<GarageBackground>();
            backdrop.forestBackground = Child<Transform>(go, "Forest").gameObject;
            backdrop.mountainBackground = Child<Transform>(go, "Mountain").gameObject;
            backdrop.desertBackground = Child<Transform>(go, "Desert").gameObject;
            // The backdrop is activated after its three children are assigned; only the mountain
            // one is then active.
            go.SetActive(true);
            Engine.Step();
            Assert.Equal((false, true, false), (backdrop.forestBackground.activeSelf, backdrop.mountainBackground.activeSelf, backdrop.desertBackground.activeSelf));
        }

        [Fact]
        public void BuyingTheShownCarTakesItsPriceAndTurnsTheCameraOrOpensTheCreditsMissing()
        {
            Boot();
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_001;
            // car_003 is owned from the start, and with car_001 selected the Buy button shows.
            ManagerDAO.Instance.GetCarInfo_Data(CarID.car_003).owned = true;
            UIGarage garage = OpenGarage();
            // The popup is a canvas beside the garage screen under the navigation root, registered
            // with the navigation manager.
            GameObject popUp = Child<Canvas>(garage.transform.parent.gameObject, "NeedMoreCredits").gameObject;
            var needMore = popUp.AddComponent<NeedMoreCredits>();
            needMore.lbRecommendationText = Child<TMPro.TextMeshProUGUI>(popUp, "Text");
            needMore.firstRecommendedPack = Child<UIStorePack>(popUp, "First");
            needMore.secondRecommendedPack = Child<UIStorePack>(popUp, "Second");
            UINavigationManager.Instance.AddPopUp(needMore);
            Button buy = garage.interactionBtn.buyButton;
            // The test wires Buy's click to BuyCar itself.
            buy.onClick.AddListener(garage.BuyCar);
            Assert.True(buy.gameObject.activeSelf);
            // A car won by challenges is not for sale.
            scroll.btRight.onClick.Invoke();
            // Right shows car_002 and its Buy hides; left then returns to car_001.
            Engine.RunFor(0.5f);
            Assert.False(buy.gameObject.activeSelf);
            scroll.btLeft.onClick.Invoke();
            Engine.RunFor(0.5f);

            PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
            // With 2 credits against a price of 3, the popup opens saying 1 more is needed and
            // nothing is bought; ForceUnstackPopUp then closes it.
            player.totalCurrency = 2;
            buy.onClick.Invoke();
            Engine.RunFor(0.5f);
            Assert.True(needMore.IsShowed());
            Assert.Equal("You need 1 more credits", needMore.lbRecommendationText.text);
            Assert.Equal((2, false), (player.totalCurrency, garage.currentSelectedCar.carInfo.IsOwned()));
            UINavigationManager.Instance.ForceUnstackPopUp<NeedMoreCredits>();

            // The last car: no cinematic is left to play, and the camera still turns to the purchase view.
            ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).owned = true;
            // With car_002 also owned, 5 credits buy car_001 and leave 2. The purchase view gets
            // priority 101, and the button row switches from Buy to DriveIt.
            player.totalCurrency = 5;
            buy.onClick.Invoke();
            Assert.Equal((2, true), (player.totalCurrency, garage.currentSelectedCar.carInfo.IsOwned()));
            Assert.Equal(101, garageCamera.camerasSetup[2].camera.m_Priority);
            Assert.False(buy.gameObject.activeSelf);
            Assert.True(garage.interactionBtn.driveItButton.gameObject.activeSelf);
        }
    }
}
