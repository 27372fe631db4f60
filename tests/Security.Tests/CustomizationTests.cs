/*
 * Tests the customization manager: buying and putting on paints, wheels and skins against the
 * player's currency and the car's saved record, and restoring saved items on new cars at the next
 * start. It also covers the icon and swatch UI, the colour wheel, the skin swap transition between
 * dummy cars, and the check scenes that step through cars and presets. Helpers build small objects
 * where the game uses prefabs and scenes: cars, icons, layer groups and swatches. Scene assets are
 * set into private fields by reflection. Most tests call Boot first, so the Managers singletons
 * are initialized before anything reads them.
 */
using System.Collections.Generic;
using System.Linq;
using Customization;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class CustomizationTests : EngineTest
    {
        static void Boot()
        {
            // Reading Instance gives the managers object, and the test waits until it reports that
            // it is initialized.
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
        }

        // A car as its prefab holds it: a painted body and a wheel node holding its model, its values given before it wakes.
        static T Car<T>(CarID id = CarID.car_001) where T : CarStatus
        {
            var go = new GameObject(id.ToString());
            // Built inactive so that carID, the references and the wheel colliders are all set
            // before the components wake on SetActive(true).
            go.SetActive(false);
            T car = go.AddComponent<T>();
            car.carID = id;
            var body = new GameObject("body").AddComponent<MeshRenderer>();
            body.transform.SetParent(car.transform);
            body.sharedMaterial = new Material((Shader)null);
            var wheel = new GameObject("wheel");
            wheel.transform.SetParent(car.transform);
            var rim = new GameObject("rim").AddComponent<MeshRenderer>();
            rim.transform.SetParent(wheel.transform);
            rim.sharedMaterial = new Material((Shader)null);
            car.references = new CarStatus.CarReferences { body = new Renderer[] { body }, wheels = new[] { wheel } };
            // Play-scene cars need a wheel collider array; an empty one means there are none to
            // watch.
            if (car is CarStatus_ActionPhase play) play.wheelCollidersToWatch = new WheelCollider[0];
            go.SetActive(true);
            return car;
        }

        static CarStatus Car() { return Car<CarStatus>(); }

        static ManagerCustomization Customization { get { return ManagerCustomization.Instance; } }

        /// <summary>
        /// Read again on every access, so assertions always see car_001's latest saved record.
        /// </summary>
        static CarInfo_DAO Record { get { return ManagerDAO.Instance.GetCarInfo_Data(CarID.car_001); } }

        [Fact]
        public void AnItemIsBoughtOnceAtItsTiersPriceSavedOnTheCarAndPutOnTooLittleCurrencyRefuses()
        {
            Boot();
            Assert.Same(Customization, Managers.Instance.managerCustomization);
            // 500 currency: metallic_blue costs 400, which leaves 100.
            ManagerDAO.Instance.PlayerInfo.totalCurrency = 500;
            CarStatus car = Car();

            Query.Price price = Customization.GetItemPrice(car, CustomizationModule.BODY_COLOR, "metallic_blue");
            Assert.Equal((Query.Type.currency_or_video, 400), (price.type, price.currencyAmount));
            // One call takes the price, saves the paint on the car's record and colours the body
            // material.
            Customization.PaintItem(car, CustomizationModule.BODY_COLOR, "metallic_blue", true);
            Assert.Equal(100, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Assert.Equal("metallic_blue", Record.fullBodyPaintID);
            Assert.Equal(new Color(0.1f, 0.2f, 0.8f, 1f), car.references.body[0].material.color);

            // Owned, it costs nothing.
            Assert.Equal(0, Customization.GetItemPrice(car, CustomizationModule.BODY_COLOR, "metallic_blue").currencyAmount);

            // Too little currency: nothing taken, saved or put on.
            Customization.PaintItem(car, CustomizationModule.BODY_COLOR, "matte_black", true);
            Assert.Equal(100, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Assert.Equal("metallic_blue", Record.fullBodyPaintID);
            Assert.Equal(new Color(0.1f, 0.2f, 0.8f, 1f), car.references.body[0].material.color);

            // The first tier is free.
            Customization.PaintItem(car, CustomizationModule.BODY_COLOR, "solid_white", true);
            Assert.Equal(100, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Assert.Equal("solid_white", Record.fullBodyPaintID);
        }

        [Fact]
        public void ABoughtSkinIsKeptAnotherPaintTakesItOffAndItGoesBackOnForNothing()
        {
            Boot();
            // 1500 currency: the skin costs 1000, leaving 500, and the wheel colour then costs
            // 100, leaving 400.
            ManagerDAO.Instance.PlayerInfo.totalCurrency = 1500;
            CarStatus car = Car();

            Customization.PaintItem(car, CustomizationModule.SKIN, "skin_racing", true);
            Assert.Equal(500, ManagerDAO.Instance.PlayerInfo.totalCurrency);
            Assert.Equal(new[] { "skin_racing" }, Record.purchasedSkins);
            // The body material's _StickersCutout value shows that the skin is on.
            Assert.Equal(0.5f, car.references.body[0].material.GetFloat("_StickersCutout"));

            Customization.PaintItem(car, CustomizationModule.WHEEL_COLOR, "wheel_black", true);
            // Painting the wheels clears the saved skin, but purchasedSkins still holds it, so
            // putting it back on costs nothing.
            Assert.Null(Record.skinID);
            Assert.Equal(400, ManagerDAO.Instance.PlayerInfo.totalCurrency);

            Customization.PaintItem(car, CustomizationModule.SKIN, "skin_racing", true);
            Assert.Equal("skin_racing", Record.skinID);
            Assert.Equal(400, ManagerDAO.Instance.PlayerInfo.totalCurrency);
        }

        [Fact]
        public void TheSavedCustomizationIsPutOnTheCarAtTheNextStart()
        {
            Boot();
            ManagerDAO.Instance.PlayerInfo.totalCurrency = 1000;
            // Each call uses a new car object, but all three save on car_001's record: 250 + 100 +
            // 100 is taken from 1000.
            Customization.PaintItem(Car(), CustomizationModule.WHEEL, "WHEEL_002", false);
            Customization.PaintItem(Car(), CustomizationModule.WHEEL_COLOR, "wheel_black", false);
            Customization.PaintItem(Car(), CustomizationModule.BODY_COLOR, "solid_red", false);
            Assert.Equal(1000 - 250 - 100 - 100, ManagerDAO.Instance.PlayerInfo.totalCurrency);

            // After NextStart and a new boot, freshly built cars must pick up the saved items.
            NextStart();
            Boot();
            var customized = new List<CarID>();
            // Collects the car ID each time the manager reports a car's customization as set.
            ManagerCustomization.OnCustomizationSet = id => customized.Add(id);
            // The play scene's car takes the full wheel, the garage's a dummy; both wear the saved items.
            foreach (CarStatus car in new CarStatus[] { Car<CarStatus_ActionPhase>(), Car() })
            {
                Transform wheel = car.references.wheels[0].transform;
                // The wheel model is placed as the wheel node's last child, after the rim.
                Assert.Equal("WHEEL_002", wheel.GetChild(wheel.childCount - 1).name);
                Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), car.references.body[0].material.color);
            }
            Assert.Equal(new[] { CarID.car_001, CarID.car_001 }, customized);

            // While the game is paused a set is told on resume.
            Managers.Instance.SendMessage("OnApplicationPause", true);
            Car();
            Assert.Equal(2, customized.Count);
            Managers.Instance.SendMessage("OnApplicationPause", false);
            Assert.Equal(3, customized.Count);
        }

        static T Icon<T>() where T : UIItemIcon
        {
            // Created with a RectTransform so that it is a UI object, and kept inactive until its
            // content and button are set.
            var go = new GameObject(typeof(T).Name, typeof(RectTransform));
            go.SetActive(false);
            T icon = go.AddComponent<T>();
            icon.visualContent = (RectTransform)new GameObject("Visual", typeof(RectTransform)).transform;
            icon.visualContent.SetParent(go.transform);
            icon.button = go.AddComponent<UnityEngine.UI.Button>();
            return icon;
        }

        // A swatch group: the background, primary, secondary and shine layers.
        static UnityEngine.UI.Image Layers(Transform parent)
        {
            var group = new GameObject("Layers").AddComponent<UnityEngine.UI.Image>();
            group.transform.SetParent(parent);
            // Four child images, indexed 0 to 3 in the layer order given above.
            for (int i = 0; i < 4; i++)
                new GameObject("Layer" + i).AddComponent<UnityEngine.UI.Image>().transform.SetParent(group.transform);
            return group;
        }

        [Fact]
        public void APaintIconShowsItsPresetsLayersAndASkinIconWaitsForItsPicture()
        {
            Boot();
            UIPresetIcon paint = Icon<UIPresetIcon>();
            paint.layersMetallicSolid = new[] { Layers(paint.transform) };
            paint.layersMatte = new[] { Layers(paint.transform) };
            paint.gameObject.SetActive(true);
            CarMaterialPreset matte = PresetDatabase.presetDatabase.GetBodyColorByID("matte_black");
            // A matte finish must show the matte group and hide the metallic/solid one.
            paint.Setup(matte.thumbnail, PaintFinish.Matte, null, 3, matte.id);
            Transform shown = paint.layersMatte[0].transform;
            Assert.True(shown.gameObject.activeSelf);
            Assert.False(paint.layersMetallicSolid[0].gameObject.activeSelf);
            // Children 1 to 3 of the shown group take the thumbnail's three layer colours; child 0
            // is not checked.
            Assert.Equal(new[] { matte.thumbnail.layer1, matte.thumbnail.layer2, matte.thumbnail.layer3 },
                new[] { 1, 2, 3 }.Select(i => shown.GetChild(i).GetComponent<UnityEngine.UI.Image>().color));

            UISkinIcon skin = Icon<UISkinIcon>();
            skin.image = new GameObject("Image", typeof(RectTransform)).AddComponent<UnityEngine.UI.RawImage>();
            skin.loadingSpinner = new GameObject("Spinner");
            skin.yourDesignBcg = new GameObject("YourDesign");
            skin.yourDesignTag = new GameObject("YourDesignTag");
            skin.gameObject.SetActive(true);
            // With no texture yet, the spinner shows and the image stays empty.
            skin.Setup(null, 0, "skin_racing", false);
            Assert.True(skin.loadingSpinner.activeSelf);
            Assert.Null(skin.image.texture);

            var picture = new RenderTexture(64, 64, 0) { name = "skin_racing" };
            // Setting the thumbnail for the icon's skin ID must reach the icon directly, putting
            // the picture on and hiding the spinner.
            PresetDatabase.presetDatabase.SetSkinThumbnail("skin_racing", picture);
            Assert.Same(picture, skin.image.texture);
            Assert.False(skin.loadingSpinner.activeSelf);
        }

        [Fact]
        public void TheColourWheelGivesTheColourUnderThePointerToItsListener()
        {
            var wheel = new GameObject("ColorPicker", typeof(RectTransform));
            wheel.AddComponent<UnityEngine.UI.Image>();
            var picker = wheel.AddComponent<AIM_ColorPicker>();
            // At resolution 64 the tests expect a radius of 32: a click 30 px right of the centre
            // at 200 gives saturation 30/32 and hue 0.25, and the same distance to the left gives
            // hue 0.75.
            picker.resolution = 64;
            picker.crossHair = new GameObject("CrossHair").AddComponent<UnityEngine.UI.Image>();
            wheel.transform.position = new Vector3(200f, 100f, 0f);
            var swatch = new GameObject("DebugColor").AddComponent<UnityEngine.UI.Image>();
            // The DebugColor component on this image must receive the picked colour, as the later
            // assertions check.
            swatch.gameObject.AddComponent<DebugColor>();
            // One step, so that the picker sets itself up before the clicks.
            Engine.Step();

            // Right of the centre: a hue at full saturation; at the centre: white.
            picker.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(230f, 100f) });
            Color picked = picker.GetCurrentColor();
            Assert.Equal(Color.HSVToRGB(0.25f, 30f / 32f, 1f), picked);
            Assert.Equal(picked, swatch.color);
            Assert.Equal(new Vector3(230f, 100f, 0f), picker.crossHair.transform.position);
            // Left of the centre: the other half of the wheel.
            picker.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(170f, 100f) });
            Assert.Equal(Color.HSVToRGB(0.75f, 30f / 32f, 1f), swatch.color);
            // Dragging to the centre means a distance of 0 and so saturation 0, which is white at
            // full value.
            picker.OnDrag(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(200f, 100f) });
            Assert.Equal(Color.white, swatch.color);
        }

        [Fact]
        public void ASkinTransitionShowsDummiesPosedAsTheCachedCarsAndLeavesTheCarsWhereTheyAre()
        {
            Boot();
            var caches = new CarStatus[2];
            for (int i = 0; i < 2; i++)
            {
                caches[i] = Car();
                // Two materials per body, so that the dummies' second materials can be checked.
                caches[i].references.body[0].sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
                caches[i].transform.position = new Vector3(3f, 0.5f, i);
                // Distinct positions and a 20° wheel turn let the test check that each dummy
                // copies its cached car's pose.
                caches[i].references.wheels[0].transform.localRotation = Quaternion.Euler(0f, 20f, 0f);
            }
            var swap = new GameObject("SkinSwap").AddComponent<SkinSwap>();
            int ended = 0;
            swap.AnimationEnded = () => ended++;
            Engine.Step();
            // The count is reset after the first frame, so only ends that come from the transition
            // are counted.
            ended = 0;

            // From no skin to skin_racing over 1 second: the first argument pair is the origin and
            // the second the next.
            swap.StartTransition(caches[0], new PreviewState { carID = CarID.car_001 }, caches[1], new PreviewState { carID = CarID.car_001, skinPresetID = "skin_racing" }, 1f);

            // The two dummies are the swap's children, origin first and next second.
            Assert.Equal(2, swap.transform.childCount);
            for (int i = 0; i < 2; i++)
            {
                Transform dummy = swap.transform.GetChild(i);
                Assert.True(dummy.gameObject.activeSelf);
                Assert.NotNull(dummy.GetComponent<PreviewCache>());
                Assert.Equal(new Vector3(3f, 0.5f, i), caches[i].transform.position);
                Assert.Equal(caches[i].transform.position, dummy.position);
                Assert.Equal(Quaternion.Euler(0f, 20f, 0f), dummy.GetComponent<CarStatus>().references.wheels[0].transform.localRotation);
            }
            // The next dummy wears the skin; the cached cars keep their own look.
            Assert.NotEqual(new Color(1f, 0.85f, 0.1f, 1f), caches[1].references.body[0].material.color);
            // Going to a skin, the next dummy is drawn in front of the origin one and the timer runs up on both.
            Material[] origBody = swap.transform.GetChild(0).GetComponent<CarStatus>().references.body[0].sharedMaterials;
            Material[] nextBody = swap.transform.GetChild(1).GetComponent<CarStatus>().references.body[0].sharedMaterials;
            Material origWheel = swap.transform.GetChild(0).GetComponent<CarStatus>().references.wheels[0].GetComponentInChildren<Renderer>().sharedMaterial;
            Engine.RunFor(0.25f);
            Assert.Equal(new Color(1f, 0.85f, 0.1f, 1f), nextBody[0].color);
            // The next body keeps both materials; its second one goes to queue 3100, while the
            // origin's body and wheel stay at 2000.
            Assert.Equal((2, 2000, 3100, 2000), (nextBody.Length, origBody[1].renderQueue, nextBody[1].renderQueue, origWheel.renderQueue));
            Assert.Equal(0f, nextBody[0].GetFloat("_IsTransitionOrigin"));
            // A quarter second into a 1 s transition, both timers are near 0.25.
            Assert.InRange(nextBody[0].GetFloat("_Timer"), 0.2f, 0.3f);
            Assert.InRange(origWheel.GetFloat("_Timer"), 0.2f, 0.3f);

            // 1.75 s in all is past the 1 s duration, so the end is raised exactly once.
            Engine.RunFor(1.5f);
            Assert.Equal(1, ended);

            // A cancelled transition hides its dummies and never ends.
            var cancelled = new GameObject("SkinSwap").AddComponent<SkinSwap>();
            // Here the listener is added after the first frame, so no reset of the count is
            // needed.
            Engine.Step();
            cancelled.AnimationEnded = () => ended++;
            cancelled.StartTransition(caches[1], new PreviewState { carID = CarID.car_001, skinPresetID = "skin_racing" }, caches[0], new PreviewState { carID = CarID.car_001 }, 1f);
            // Back to no skin, the origin dummy is in front and carries the transition, its timer running down.
            Material origPaint = cancelled.transform.GetChild(0).GetComponent<CarStatus>().references.body[0].sharedMaterial;
            Engine.RunFor(0.25f);
            // Going from the skin back to none puts the origin in front, with its flag at 1; its
            // timer counts down from 1, about 0.75 after a quarter second.
            Assert.Equal((3100, 1f), (origPaint.renderQueue, origPaint.GetFloat("_IsTransitionOrigin")));
            Assert.InRange(origPaint.GetFloat("_Timer"), 0.7f, 0.8f);
            Engine.RunFor(0.25f);
            // Cancelled halfway: the count stays at the earlier 1 and both dummies end up hidden.
            cancelled.CancelTransition();
            Engine.RunFor(1.5f);
            Assert.Equal(1, ended);
            Assert.False(cancelled.transform.GetChild(0).gameObject.activeSelf);
            Assert.False(cancelled.transform.GetChild(1).gameObject.activeSelf);
        }

        [Fact]
        public void TheCheckScenesStepThroughTheFirstThreeCarsTheirSkinsAndEveryPreset()
        {
            Boot();
            // The garage pool holds car_000 to car_002, the cars that the check scenes step
            // through.
            Transform spawn = CheckScene();

            var skinsScene = new GameObject("VerifySkins");
            skinsScene.SetActive(false);
            var skins = skinsScene.AddComponent<VerifyCustomizationLogicSkins>();
            skins.SpawnPoint = spawn;
            skins.CarName = new GameObject("CarName").AddComponent<TMPro.TextMeshProUGUI>();
            skins.SkinName = new GameObject("SkinName").AddComponent<TMPro.TextMeshProUGUI>();
            SceneAssets(skins);
            skinsScene.SetActive(true);
            // The skins scene starts on the first car, with one car at the spawn point.
            Assert.Equal("CAR_000", skins.CarName.text);
            Assert.Equal(1, spawn.childCount);

            skins.NextSkin();
            Assert.Equal("STRIPES", skins.SkinName.text);
            Assert.Equal(new Color(0.1f, 0.5f, 0.2f, 1f), spawn.GetChild(0).GetComponent<CarStatus>().references.body[0].material.color);
            // Going back from the first car wraps to the third; after a step there is still one
            // car, and it keeps the chosen skin.
            skins.PreviousCar();
            Engine.Step();
            Assert.Equal("CAR_002", skins.CarName.text);
            Assert.Equal(1, spawn.childCount);
            Assert.Equal(new Color(0.1f, 0.5f, 0.2f, 1f), spawn.GetChild(0).GetComponent<CarStatus>().references.body[0].material.color);
            // Two steps back from STRIPES land on CAMO.
            skins.PreviousSkin();
            skins.PreviousSkin();
            Assert.Equal("CAMO", skins.SkinName.text);
            skins.GoToPresetsScene();
            Assert.Equal("Presets Scene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            skinsScene.SetActive(false);
            // With the skins scene turned off and one step run, the spawn point is empty, and a
            // new check scene is built for the presets.
            Engine.Step();
            Assert.Equal(0, spawn.childCount);
            spawn = CheckScene();

            var presetsScene = new GameObject("VerifyPresets");
            presetsScene.SetActive(false);
            var presets = presetsScene.AddComponent<VerifyCustomizationLogic>();
            presets.SpawnPoint = spawn;
            presets.CarName = new GameObject("CarName").AddComponent<TMPro.TextMeshProUGUI>();
            presets.BodyColorName = new GameObject("BodyColorName").AddComponent<TMPro.TextMeshProUGUI>();
            presets.WheelName = new GameObject("WheelName").AddComponent<TMPro.TextMeshProUGUI>();
            presets.WheelColorName = new GameObject("WheelColorName").AddComponent<TMPro.TextMeshProUGUI>();
            presets.CarColorThumbnail = Swatch();
            presets.WheelColorThumbnail = Swatch();
            SceneAssets(presets);
            presetsScene.SetActive(true);
            presets.NextCar();
            Assert.Equal("CAR_001", presets.CarName.text);
            // The newest car is the spawn point's last child.
            CarStatus car = spawn.GetChild(spawn.childCount - 1).GetComponent<CarStatus>();

            // Back from the first paint to the last one of the list: matte black, shown on the swatch's matte look.
            presets.PreviousBodyColor();
            Assert.Equal("MATTE BLACK", presets.BodyColorName.text);
            Assert.Equal(new Color(0.08f, 0.08f, 0.08f, 1f), car.references.body[0].material.color);
            // Index 1 is the primary colour layer of the matte group.
            Assert.True(presets.CarColorThumbnail.layersMatte[1].gameObject.activeSelf);
            Assert.Equal(new Color(0.08f, 0.08f, 0.08f, 1f), presets.CarColorThumbnail.layersMatte[1].color);
            presets.NextWheel();
            Assert.Equal("WHEEL_001", presets.WheelName.text);
            presets.NextWheelColor();
            Assert.Equal("BLACK", presets.WheelColorName.text);
            // The wheel colour is shown on the metallic/solid layers of its swatch.
            Assert.Equal(new Color(0.05f, 0.05f, 0.05f, 1f), presets.WheelColorThumbnail.layersMetallicSolid[1].color);
        }

        // A check scene: the garage's first three cars and the spawn point.
        static Transform CheckScene()
        {
            var garage = new GameObject("Garage").AddComponent<GarageDummiesReferences>();
            garage.carsPool = new[] { Car<CarStatus>(CarID.car_000), Car<CarStatus>(CarID.car_001), Car<CarStatus>(CarID.car_002) };
            return new GameObject("SpawnPoint").transform;
        }

        // The scene's inventory and preset assets.
        static void SceneAssets(MonoBehaviour scene)
        {
            // Both fields are private instance fields found by name; if either is renamed,
            // GetField returns null and SetValue throws.
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            scene.GetType().GetField("customizationInventory", flags).SetValue(scene, CarInventory.carInventory);
            scene.GetType().GetField("customizationData", flags).SetValue(scene, PresetDatabase.presetDatabase);
        }

        static ColorThumbnail2D Swatch()
        {
            var swatch = new GameObject("Swatch").AddComponent<ColorThumbnail2D>();
            // Four sprite layers per finish, in the same order as the UI layer groups.
            swatch.layersMetallicSolid = Enumerable.Range(0, 4).Select(i => new GameObject("Layer" + i).AddComponent<SpriteRenderer>()).ToArray();
            swatch.layersMatte = Enumerable.Range(0, 4).Select(i => new GameObject("MatteLayer" + i).AddComponent<SpriteRenderer>()).ToArray();
            return swatch;
        }
    }
}
