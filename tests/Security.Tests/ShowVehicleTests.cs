/*
 * Checks the screen that previews a car still to be unlocked, in a garage scene built from plain
 * GameObjects. The constructor boots the managers, builds the car display, the garage screen with
 * its buttons and a two-car pool, registers that screen with Navigation, and adds a camera with no
 * setups. Each test puts a car on show with ShowCarInGarage, runs Init on a fresh
 * UIShowVehicleToUnlock, and then checks the car's pose, ownership state and paint. The first test
 * also checks the scene objects the preview removes and the upgrades it fits by car tag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class ShowVehicleTests : EngineTest
    {
        /// <summary>
        /// A concrete subclass lets the test add an AbstractSpawnablePooling component; the first
        /// test expects the child placed under it to be destroyed by the preview.
        /// </summary>
        class SpawnPool : AbstractSpawnablePooling { }

        /// <summary>
        /// The garage car display; the tests read their cars back through its carsPool.
        /// </summary>
        readonly GarageDummiesReferences display;
        /// <summary>
        /// The rays object under the garage screen; the first test gives it a renderer and material
        /// and expects the preview to replace that material.
        /// </summary>
        readonly ChangeClippingOnWarning rays;

        public ShowVehicleTests()
        {
            Managers boot = Managers.Instance;
            // The managers load asynchronously, so nothing below may run before IsInitialized
            // turns true.
            RunUntil(() => boot.IsInitialized);
            new GameObject("EventSystem", typeof(EventSystem));

            // The garage scene: its car display under the stage, and the garage screen under the
            // navigation canvas, with the buttons its Start reads; Navigation names it by id.
            GameObject stage = new GameObject("Stage");
            GameObject dummies = new GameObject("GarageDummies", typeof(BoxCollider));
            dummies.transform.SetParent(stage.transform);
            display = dummies.AddComponent<GarageDummiesReferences>();
            display.ground = dummies.GetComponent<BoxCollider>();
            display.carPosition = dummies.transform;

            GameObject root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            GameObject screen = new GameObject("UIGarage", typeof(Canvas), typeof(GraphicRaycaster));
            // While the screen is inactive, the Awake of the UIGarage added to it is held back
            // until SetActive(true), so every field below is wired before it runs.
            screen.SetActive(false);
            screen.transform.SetParent(root.transform);
            UIGarage garage = screen.AddComponent<UIGarage>();
            garage.interactionBtn = Child<UIGarageInteractionBtn>(screen, "Interaction");
            // No field keeps this child; it exists only as a child named DriveLocked under the
            // interaction button.
            Child<Transform>(garage.interactionBtn.gameObject, "DriveLocked");
            garage.btnCustomization = Child<AnimatedButton>(screen, "Customize");
            // The AnimatedButton gets a Button on its own object to drive.
            garage.btnCustomization.button = garage.btnCustomization.gameObject.AddComponent<Button>();
            garage.btnSubscription = Child<Button>(screen, "Subscription");
            garage.btnDailyReward = Child<Button>(screen, "Daily");
            rays = Child<ChangeClippingOnWarning>(screen, "Rays");
            // The tags Car_A and Car_B are what the upgrade meshes are matched against: car_000 is
            // Car_A and car_002 is Car_B.
            garage.carsPool = new[] { Car(CarID.car_000, "Car_A"), Car(CarID.car_002, "Car_B") };
            screen.SetActive(true);
            root.AddComponent<UINavigationManager>();
            // The entry is added to the instance read right after the navigation manager is added,
            // so the garage panel can be found under ScreenID.Garage.
            Navigation.instance.screens.Add(new Navigation.ScreenEntry { screenID = ScreenID.Garage, panel = garage });
            Engine.Step();

            GarageCamera camera = new GameObject("GarageCamera").AddComponent<GarageCamera>();
            // An empty array, not null, so the camera has no setups to iterate.
            camera.camerasSetup = new GarageCamera.CameraSetup[0];
            Engine.Step();
        }

        /// <summary>
        /// A new GameObject already has a Transform, so for T = Transform the existing one is
        /// returned; any other type is added.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        // A car of the garage's pool: its body with a rigidbody and paint, and its front right wheel.
        CarStatus Car(CarID carID, string tag)
        {
            // The car is built inactive so CarStatus's Awake waits until carID, model and paint
            // are set, at SetActive(true).
            GameObject go = new GameObject(carID.ToString(), typeof(Rigidbody), typeof(MeshRenderer));
            go.SetActive(false);
            go.tag = tag;
            go.transform.SetParent(display.transform.parent);
            // The starting point (5, 1, 5) differs from the origin, so the first test can see the
            // preview move the car.
            go.transform.position = new Vector3(5f, 1f, 5f);
            Transform wheel = Child<Transform>(go, "WheelFrontRight");
            // This height of 0.35 is what the first test expects the equipped wheels to keep as
            // their local y.
            wheel.localPosition = new Vector3(0.8f, 0.35f, 1.3f);
            Child<MeshCollider>(wheel.gameObject, "tyre");
            CarStatus car = go.AddComponent<CarStatus>();
            car.carID = carID;
            car.carModel = Child<Transform>(go, "Model").gameObject;
            car.colorMesh = go.GetComponent<MeshRenderer>();
            car.colorMesh.sharedMaterial = new Material((Shader)null);
            go.SetActive(true);
            return car;
        }

        // An upgrade of the catalogue, its model holding a mesh for each car tag it fits.
        static T Upgrade<T>(string id, CarID carID, string category, params string[] tags) where T : CarUpgradesInfo, new()
        {
            // The model gets one child per tag, each tagged with it; called with no tags, as for
            // the wheels, the model has no children.
            GameObject model = new GameObject(id);
            foreach (string tag in tags)
                Child<Transform>(model, id + " " + tag).gameObject.tag = tag;
            T upgrade = new T { id = id, carID = carID, category = category, thumbGameobject = model };
            ShopManager.instance.upgradesCatalog.upgrades.Add(upgrade);
            return upgrade;
        }

        UIShowVehicleToUnlock Preview(CarID carID)
        {
            // The object is active when the component is added, so its Awake has already run when
            // Init is called.
            UIShowVehicleToUnlock preview = new GameObject("ShowVehicleToUnlock").AddComponent<UIShowVehicleToUnlock>();
            preview.Init(carID);
            return preview;
        }

        [Fact]
        public void ACarToUnlockIsShownAloneStillAndWithItsUpgrades()
        {
            CarStatus locked = display.carsPool[1];
            display.ShowCarInGarage(locked);
            // Car_A is switched on so the test can check that the preview hides every car but the
            // one it shows.
            display.carsPool[0].gameObject.SetActive(true);
            ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).skinID = "red";
            var red = Upgrade<CarUpgradeSkinInfo>("red", CarID.car_002, "skin", "Car_A", "Car_B");
            var blue = Upgrade<CarUpgradeSkinInfo>("blue", CarID.car_002, "skin", "Car_A");
            var wing = Upgrade<CarUpgradeSkinInfo>("wing", CarID.car_002, UiCarUpgradesHelper.SPOILER_EXTRA_CATEGORY, "Car_B");
            var redWheels = Upgrade<CarUpgradeWheelInfo>("red wheels", CarID.car_002, "wheels");
            var blueWheels = Upgrade<CarUpgradeWheelInfo>("blue wheels", CarID.car_002, "wheels");
            var wingWheels = Upgrade<CarUpgradeWheelInfo>("wing wheels", CarID.car_002, "wheels");
            var spareWheels = Upgrade<CarUpgradeWheelInfo>("spare wheels", CarID.car_002, "wheels");
            var otherCar = Upgrade<CarUpgradeSkinInfo>("other", CarID.car_000, "skin", "Car_B");
            // Pedestrian, traffic, the pooled child and the object tagged PrefabPool are all
            // expected to be destroyed; Unity's == null is true for destroyed objects.
            GameObject pedestrian = new GameObject("Pedestrian", typeof(Pedestrian));
            GameObject traffic = new GameObject("Traffic", typeof(TSTrafficAI));
            GameObject pooled = Child<Transform>(new GameObject("Pool", typeof(SpawnPool)), "Pooled").gameObject;
            GameObject prefabPool = new GameObject("PrefabPool") { tag = "PrefabPool" };
            Singleton<GameDownloadManager>.instance.tryToUnlockCar = true;
            Material ray = rays.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);

            Preview(CarID.car_002);
            Engine.Step();

            Assert.Equal(Vector3.zero, locked.transform.position);
            // The car is expected at the origin, turned to 160 degrees about y, compared to 3
            // decimal places.
            Assert.Equal(160f, locked.transform.eulerAngles.y, 3);
            Assert.False(display.carsPool[0].gameObject.activeSelf);
            // Every one of these objects is expected to be gone after the preview.
            Assert.True(pedestrian == null && traffic == null && pooled == null && prefabPool == null);
            Assert.False(Singleton<GameDownloadManager>.instance.tryToUnlockCar);
            Assert.NotSame(ray, rays.GetComponent<MeshRenderer>().sharedMaterial);

            // Each skin with a mesh for this car's tag goes on, the extra spoiler comes off again;
            // a wheel goes on with the skin at its place when that skin is the saved one.
            Assert.True(red.equippedFromUI.activeSelf && red.equippedFromUI.transform.parent == locked.transform);
            // red has meshes for Car_A and Car_B; only the Car_B one matches car_002. blue has
            // only a Car_A mesh, so it is never equipped.
            Assert.Equal("Car_B", red.equippedFromUI.tag);
            Assert.Null(blue.equippedFromUI);
            Assert.Null(wing.equippedFromUI);
            Assert.False(locked.GetComponentsInChildren<Transform>(true).First(t => t.name.StartsWith("wing")).gameObject.activeSelf);
            Assert.Null(otherCar.equippedFromUI);
            // The saved skin id is "red", so of the four wheel upgrades only redWheels is
            // equipped.
            Assert.Same(locked.transform, redWheels.equippedFromUI.transform.parent);
            Assert.Equal(0.35f, redWheels.equippedFromUI.transform.localPosition.y, 3);
            Assert.Null(blueWheels.equippedFromUI);
            Assert.Null(wingWheels.equippedFromUI);
            Assert.Null(spareWheels.equippedFromUI);

            Assert.True(locked.locked);
            Assert.False(locked.owned);
            // The shown car has a kinematic rigidbody, so physics does not move it off its pose.
            Assert.True(locked.carRigidbody.isKinematic);
        }

        [Fact]
        public void TheCarOnShowIsOwnedClaimableOrLockedAndWearsItsColour()
        {
            CarStatus car = display.carsPool[0];
            display.ShowCarInGarage(car);
            Preview(CarID.car_000);
            // car_000 is expected owned and painted in its default colour when no body colour is
            // saved.
            Assert.True(car.owned);
            Assert.False(car.locked);
            Assert.Equal(car.carInfo.defaultCarPaintColor, car.colorMesh.material.color);

            // A saved body colour overrides the default on the next Init.
            car.carInfo.carPersistentData.carBodyColor = Color.green;
            Preview(CarID.car_000);
            Assert.Equal(Color.green, car.colorMesh.material.color);

            car = display.carsPool[1];
            display.ShowCarInGarage(car);
            // A car that is ready to claim is neither owned nor locked.
            car.carInfo.carPersistentData.SetReadyToClaim(true);
            Preview(CarID.car_002);
            Assert.False(car.owned);
            Assert.False(car.locked);

            // A car the catalogue lacks (the preview's first car) shows locked.
            new GameObject("ShowVehicleToUnlock").AddComponent<UIShowVehicleToUnlock>();
            Assert.True(car.locked);
        }
    }
}
