/*
 * Builds a small garage and workshop scene in code and drives the workshop's tabs, paint picks,
 * purchase refusal and camera framing through button clicks and engine frames. The constructor
 * waits for Managers to initialize and seeds the player's car and currency. It then creates two
 * garage cars with body and rim renderers and wires a UIWorkshopTabs object with four module
 * buttons, icon prefabs, a pool and a scroll row. The helpers Child, Painted, Item and IconPrefab
 * build that hierarchy. Row reads back the visible icons, so each fact can check their order and
 * presets. Saved data lives in the shared ManagerDAO, so each fact writes the car record fields it
 * relies on before acting.
 */
using System.Collections.Generic;
using System.Linq;
using Customization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Uses RunUntil and Engine from its base to let frames or seconds pass between setup, clicks
    /// and assertions.
    /// </summary>
    public class WorkshopTests : EngineTest
    {
        /// <summary>
        /// Saved customization data of car_001, fetched after that car is selected; facts write its
        /// paint, wheel and skin ids to seed what the workshop treats as already owned.
        /// </summary>
        readonly CarInfo_DAO record;
        /// <summary>
        /// The car_001 garage car; the Body and Rim properties read its renderers.
        /// </summary>
        readonly CarStatus car;
        readonly UIWorkshopNew workshop;
        readonly UIWorkshopTabs tabs;
        /// <summary>
        /// Maps each module to its tab button, so a fact can click a tab or check whether it is
        /// interactable by module.
        /// </summary>
        readonly Dictionary<CustomizationModule, UITabButton> buttons = new Dictionary<CustomizationModule, UITabButton>();

        // The garage and the workshop canvas as their scenes hold them: the selected car in the garage's
        // pool (body and wheel renderers, the front wheel node), and the workshop
        // with its tab buttons, icon prefabs, item row and scroll view.
        public WorkshopTests()
        {
            Managers boot = Managers.Instance;
            // Blocks until the manager singleton reports it is initialized; the ManagerDAO reads
            // below depend on that.
            RunUntil(() => boot.IsInitialized);
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_001;
            // 5000 lets paint picks be paid for until the first fact sets the balance to zero.
            ManagerDAO.Instance.PlayerInfo.totalCurrency = 5000;
            record = ManagerDAO.Instance.GetCarInfo_Data(CarID.car_001);

            car = GarageCar(CarID.car_001);
            var garage = new GameObject("Garage").AddComponent<GarageDummiesReferences>();
            // Both cars are in the pool so GetCarStatusByID can later hand the garage car_002.
            garage.carsPool = new[] { car, GarageCar(CarID.car_002) };

            workshop = new GameObject("UIWorkshopNew").AddComponent<UIWorkshopNew>();
            // Only these two wheels get icon anchors. The x of each anchor is the enum's integer
            // value, and the wheel fact expects WHEEL_002's icon at (2, 2, 0).
            foreach (WheelID id in new[] { WheelID.WHEEL_000, WheelID.WHEEL_002 })
            {
                workshop.wheelIconPositions[id] = Child(workshop.transform, "position " + id);
                workshop.wheelIconPositions[id].position = new Vector3((int)id, 2f, 0f);
                workshop.wheelIconScales[id] = Child(workshop.transform, "scale " + id);
                workshop.wheelIconScales[id].localScale = Vector3.one * 0.5f;
            }

            var go = new GameObject("UIWorkshopTabs", typeof(RectTransform));
            // Kept inactive while its fields are set, so the component's Awake and OnEnable run at
            // activation, after every reference below exists.
            go.SetActive(false);
            tabs = go.AddComponent<UIWorkshopTabs>();
            tabs.workshop = workshop;
            tabs.customizationCameraController = new GameObject("CustomizationCamera").AddComponent<CustomizationCameraController>();
            // An empty constraint list gives this controller no per-tab framing; only the camera
            // fact builds one with constraints.
            tabs.customizationCameraController.anglesConstraints = new CustomizationCameraController.CustomizationCameraConstraints[0];
            foreach (CustomizationModule module in new[] { CustomizationModule.BODY_COLOR, CustomizationModule.WHEEL, CustomizationModule.WHEEL_COLOR, CustomizationModule.SKIN })
            {
                var tab = new GameObject(module.ToString()).AddComponent<UITabButton>();
                tab.transform.SetParent(go.transform);
                tab.module = module;
                tab.button = tab.gameObject.AddComponent<Button>();
                tab.onActiveVeil = Child(tab.transform, "veil").gameObject;
                buttons[module] = tab;
            }
            tabs.moduleButtons = buttons.Values.ToArray();
            tabs.colorIconPrefab = IconPrefab("ColorIcon");
            tabs.imageIconPrefab = IconPrefab("ImageIcon");
            tabs.skinIconPrefab = IconPrefab("SkinIcon");
            tabs.pool = new GameObject("Pool").AddComponent<UIPool>();
            tabs.hiddenLayout = Child(go.transform, "Hidden");
            var scroll = new GameObject("Scroll", typeof(RectTransform));
            tabs.scrollRect = scroll.AddComponent<ScrollRect>();
            var content = new GameObject("Content", typeof(RectTransform));
            content.transform.SetParent(scroll.transform);
            tabs.scrollLayout = content.AddComponent<HorizontalLayoutGroup>();
            tabs.scrollSizeFitter = content.AddComponent<ContentSizeFitter>();
            tabs.itemLayout = content.transform;
            // Built through Item so it has a visual content; the first fact expects a CanvasGroup
            // there to reach alpha 1.
            tabs.separator_Default = Item<UIGenericItem>(new GameObject("Separator"));
            tabs.gradientLeft = new GameObject("GradientLeft");
            tabs.gradientRight = new GameObject("GradientRight");
            go.SetActive(true);
        }

        /// <summary>
        /// Creates a CarStatus with one body renderer and one wheel object holding a rim renderer.
        /// The wheel node sits at (1, 0.3, 1.5), the point the camera fact measures distance to.
        /// </summary>
        static CarStatus GarageCar(CarID id)
        {
            CarStatus car = new GameObject(id.ToString()).AddComponent<CarStatus>();
            car.carID = id;
            // Child creates the whole slash-separated chain, so the wheel node ends up several
            // levels below the car root.
            Transform wheel = Child(Child(car.transform, "avatar/car_body_blender/piezas/piezas_model/ruedas_bloque"), "ruedadelantera");
            wheel.position = new Vector3(1f, 0.3f, 1.5f);
            car.references = new CarStatus.CarReferences
            {
                body = new Renderer[] { Painted(car.transform, "body") },
                wheels = new[] { Painted(wheel, "rim").gameObject }
            };
            return car;
        }

        // The screen the workshop goes back to.
        class GarageScreen : NavScreen { public override void ConfigureTopBars() { } }

        /// <summary>
        /// Splits the path on '/' and creates a new GameObject for each segment, each parented to
        /// the previous one, then returns the deepest. For example, "a/b" yields b under a under
        /// parent. It always creates new objects, even when a child of that name already exists.
        /// </summary>
        static Transform Child(Transform parent, string path)
        {
            foreach (string name in path.Split('/'))
            {
                Transform child = new GameObject(name).transform;
                child.SetParent(parent);
                parent = child;
            }
            return parent;
        }

        /// <summary>
        /// Adds a MeshRenderer with its own new material on a fresh child, so each car's body and
        /// rim renderers start separate.
        /// </summary>
        static Renderer Painted(Transform parent, string name)
        {
            var renderer = Child(parent, name).gameObject.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material((Shader)null);
            return renderer;
        }

        /// <summary>
        /// Deactivates the object first so T's Awake and OnEnable run on reactivation, with
        /// visualContent already assigned.
        /// </summary>
        static T Item<T>(GameObject go) where T : UIGenericItem
        {
            go.SetActive(false);
            T item = go.AddComponent<T>();
            item.visualContent = (RectTransform)new GameObject("Visual", typeof(RectTransform)).transform;
            item.visualContent.SetParent(go.transform);
            go.SetActive(true);
            return item;
        }

        /// <summary>
        /// Builds an inactive icon template with a selector, button, RawImage thumbnail,
        /// AimSequence and UIColorButton. The tabs copy it for each row item.
        /// </summary>
        static GameObject IconPrefab(string name)
        {
            var icon = Item<UIItemIcon>(new GameObject(name, typeof(RectTransform)));
            icon.selector = Child(icon.transform, "Selector").gameObject;
            icon.button = icon.gameObject.AddComponent<Button>();
            icon.thumbnail = Child(icon.transform, "Thumbnail").gameObject.AddComponent<RawImage>();
            icon.selectionSequence = icon.gameObject.AddComponent<AimSequence>();
            icon.gameObject.AddComponent<UIColorButton>();
            icon.gameObject.SetActive(false);
            return icon.gameObject;
        }

        /// <summary>
        /// Walks itemLayout's children in sibling order and keeps only active objects carrying
        /// UIItemIcon, so hidden pooled icons drop out. For example, the pool can hold 11 instances
        /// while the paint row counts 4.
        /// </summary>
        List<UIItemIcon> Row()
        {
            return Enumerable.Range(0, tabs.itemLayout.childCount).Select(i => tabs.itemLayout.GetChild(i).GetComponent<UIItemIcon>())
                .Where(icon => icon != null && icon.gameObject.activeSelf).ToList();
        }

        /// <summary>
        /// Re-read at each assertion, so it shows whatever the workshop last applied to the first
        /// body renderer.
        /// </summary>
        Material Body { get { return car.references.body[0].material; } }

        /// <summary>
        /// The first renderer under the first wheel object, which is the rim GarageCar created.
        /// </summary>
        Material Rim { get { return car.references.wheels[0].GetComponentInChildren<Renderer>().material; } }

        [Fact]
        public void ThePaintsOfTheCarAreShownWithTheSavedOneTickedAndAChosenOnePaintsTheCar()
        {
            // Marks metallic_blue as car_001's saved paint; the opened workshop must apply it and
            // start on it.
            record.fullBodyPaintID = "metallic_blue";
            // The garage's Customize button opens the workshop screen on the garage's selected car, first tab.
            ManagerDAO.Instance.PlayerInfo.selectedCar = CarID.car_000;
            // The player's selection is car_000 while the garage shows car_001; the currentCarID
            // check below shows the workshop follows the garage's car.
            var garageScreen = new GameObject("UIGarage");
            // Stays inactive; only its CustomizeCar method is used, through the button's listener.
            garageScreen.SetActive(false);
            UIGarage garage = garageScreen.AddComponent<UIGarage>();
            garage.currentSelectedCar = car;
            var customize = new GameObject("Customize").AddComponent<Button>();
            customize.onClick.AddListener(garage.CustomizeCar);
            workshop.tabs = tabs;
            // The workshop is registered both with the navigation manager and in Navigation's
            // screen list under ScreenID.Customization.
            new GameObject("UINavigation").AddComponent<UINavigationManager>().AddScreen(workshop);
            Navigation.instance.screens.Add(new Navigation.ScreenEntry { screenID = ScreenID.Customization, panel = workshop });
            customize.onClick.Invoke();
            // Two frames let the screen switch finish before the current screen is checked.
            Engine.RunFrames(2);
            Assert.Same(workshop, UINavigationManager.Instance.GetCurrentScreen());

            // Solid paints first, then metallic, then matte, as the car's inventory lists them.
            Assert.Equal(new[] { "solid_white", "solid_red", "metallic_blue", "matte_black" },
                Row().Select(icon => ((CarMaterialPreset)icon.presetData).id));
            // The separator after the row fades in.
            Engine.RunFor(1f);
            Assert.Equal(1f, tabs.separator_Default.visualContent.GetComponent<CanvasGroup>().alpha);
            Assert.Equal("metallic_blue", workshop.currentBodyPreset.id);
            // The saved metallic_blue paint shows as this color with a metallic intensity of 0.8.
            Assert.Equal(new Color(0.1f, 0.2f, 0.8f, 1f), Body.color);
            Assert.Equal(0.8f, Body.GetFloat("_MetallicIntensity"));
            // The open tab's button is disabled, which marks it as current.
            Assert.False(buttons[CustomizationModule.BODY_COLOR].button.interactable);

            // A click picks its own icon's paint, whatever its finish.
            Row()[3].button.onClick.Invoke();
            // Index 3 is matte_black in the order asserted above.
            Assert.Equal("matte_black", workshop.currentBodyPreset.id);
            Row()[1].button.onClick.Invoke();
            Assert.Equal("solid_red", workshop.currentBodyPreset.id);
            Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), Body.color);
            // The secondary color is the complement of the base, computed with the same
            // ColorGenerator call.
            Assert.Equal(ColorGenerator.GetComplementaryColor(new Color(0.8f, 0.1f, 0.1f, 1f), true), Body.GetColor("_ColorB"));
            Assert.Equal(CarID.car_001, workshop.currentCarID);

            // A paint the player cannot pay for is refused: the pick stays the car's paint.
            ManagerDAO.Instance.PlayerInfo.totalCurrency = 0;
            // Index 2 is metallic_blue. With zero currency, both the preview and the saved id stay
            // solid_red, which was saved by the earlier paid pick.
            Row()[2].button.onClick.Invoke();
            Assert.Equal(("solid_red", "solid_red"), (workshop.currentBodyPreset.id, record.fullBodyPaintID));
            Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), Body.color);

            // Back in the garage, Customize on another car opens on that car's own paint and charges nothing.
            ManagerDAO.Instance.PlayerInfo.totalCurrency = 5000;
            // car_002 already owns solid_white, so reopening on it should cost nothing.
            ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).fullBodyPaintID = "solid_white";
            UINavigationManager.Instance.AddScreen(new GameObject("Garage").AddComponent<GarageScreen>());
            // Showing a GarageScreen moves navigation off the workshop, so the second Customize
            // opens it afresh.
            UINavigationManager.Instance.ShowScreen<GarageScreen>();
            Engine.RunFrames(2);
            garage.currentSelectedCar = Object.FindObjectOfType<GarageDummiesReferences>().GetCarStatusByID(CarID.car_002);
            customize.onClick.Invoke();
            Engine.RunFrames(2);
            Assert.Same(workshop, UINavigationManager.Instance.GetCurrentScreen());
            Assert.Equal(("solid_white", "solid_white"), (workshop.currentBodyPreset.id, ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).fullBodyPaintID));
            // The balance is still the 5000 restored above.
            Assert.Equal(5000, ManagerDAO.Instance.PlayerInfo.totalCurrency);
        }

        [Fact]
        public void EachTabShowsItsOwnItemsAndTheTabLeftCanBeClickedAgain()
        {
            record.wheelID = "WHEEL_002";
            record.skinID = "skin_racing";
            // Sets up the tabs directly for car_001, without the navigation path, and opens them
            // on the paint tab.
            tabs.Init();
            tabs.SetCurrentCarID(CarID.car_001);
            tabs.SetActiveTab(CustomizationModule.BODY_COLOR, true);

            // The saved skin is put on: a body paint with stickers and a wheel paint.
            buttons[CustomizationModule.SKIN].button.onClick.Invoke();
            // Three skins, with the saved one first.
            Assert.Equal(new[] { "skin_racing", "skin_stripes", "skin_camo" }, Row().Select(icon => icon.GetComponent<UIColorButton>().skinPreset.skinID));
            Assert.Equal("skin_racing", workshop.currentSkinPreset.skinID);
            Assert.Equal(new Color(1f, 0.85f, 0.1f, 1f), Body.color);
            Assert.Equal(0.5f, Body.GetFloat("_StickersCutout"));
            Assert.Equal(new Color(1f, 0.85f, 0.1f, 1f), Rim.GetColor("_TintG"));
            // The skins' pictures are rendered a frame after the tab opens, at the icons' size, and reach their icons.
            Assert.All(Row(), icon => Assert.Null(icon.thumbnail.texture));
            // One engine step renders the thumbnails. Each texture is named after its skin id and
            // is 100 by 100.
            Engine.Step();
            Assert.Equal(new[] { "skin_racing", "skin_stripes", "skin_camo" }, Row().Select(icon => icon.thumbnail.texture.name));
            Assert.Equal((100, 100), (Row()[0].thumbnail.texture.width, Row()[0].thumbnail.texture.height));

            buttons[CustomizationModule.WHEEL_COLOR].button.onClick.Invoke();
            Engine.Step();
            // The skin tab becomes clickable again once another tab is opened.
            Assert.True(buttons[CustomizationModule.SKIN].button.interactable);
            Assert.False(buttons[CustomizationModule.WHEEL_COLOR].button.interactable);
            List<UIItemIcon> row = Row();
            Assert.Equal(new[] { "wheel_silver", "wheel_black" }, row.Select(icon => ((WheelMaterialPreset)icon.presetData).id));
            // No wheel paint is current until one is picked.
            Assert.Null(workshop.currentWheelPreset);
            row[1].button.onClick.Invoke();
            // Picking wheel_black, at index 1, sets the rim's _TintR to near black.
            Assert.Equal(new Color(0.05f, 0.05f, 0.05f, 1f), Rim.GetColor("_TintR"));

            // The wheels sit at their own places in the row; the saved one is ticked.
            buttons[CustomizationModule.WHEEL].button.onClick.Invoke();
            row = Row();
            Assert.Equal(new object[] { WheelID.WHEEL_000, WheelID.WHEEL_002 }, row.Select(icon => icon.presetData));
            // The WHEEL_002 icon is moved to its anchor, x = 2, and takes the anchor's 0.5 scale.
            Assert.Equal(new Vector3(2f, 2f, 0f), row[1].transform.position);
            Assert.Equal(Vector3.one * 0.5f, row[1].transform.localScale);
            Assert.Equal("WHEEL_002", workshop.currentWheel);


            // Back on the paints, the row is made of the same icons again.
            Assert.Equal(11, tabs.pool.instances.Count);
            // Eleven is 4 paints + 3 skins + 2 wheel paints + 2 wheels from the tabs opened so
            // far. The count is unchanged after reopening paints, so the four paint icons come
            // from the pool.
            buttons[CustomizationModule.BODY_COLOR].button.onClick.Invoke();
            Assert.Equal(4, Row().Count);
            Assert.Equal(11, tabs.pool.instances.Count);
            // An icon selected without its animation shows its selector at full size at once.
            UIItemIcon first = Row()[0];
            // Adds a 0.2 second scale step to 2 on the selector; selecting without animation must
            // jump straight to that end value.
            first.selectionSequence.steps.Add(new AimSequenceStep { target = first.selector, animationType = AnimType.Scale, targetVector3 = Vector3.one * 2f, duration = 0.2f });
            first.SetSelected(true, false);
            Assert.Equal(Vector3.one * 2f, first.selector.transform.localScale);
        }

        [Fact]
        public void ATabWithItsFramingMountsTheCameraOnTheFrontWheelAndClosingPutsItBack()
        {
            record.wheelID = "WHEEL_002";
            // A separate controller from the one wired into the tabs, given its own car, mount and
            // rig.
            var controller = new GameObject("CustomizationCamera").AddComponent<CustomizationCameraController>();
            controller.defaultCar = car;
            controller.targetCameraMount = new GameObject("Mount").transform;
            // The mount is 5 units along z from the wheel node at (1, 0.3, 1.5).
            controller.targetCameraMount.position = new Vector3(1f, 0.3f, 6.5f);
            // Only the WHEEL tab has a constraint entry, with zoom between 1 and 2.
            controller.anglesConstraints = new[] { new CustomizationCameraController.CustomizationCameraConstraints
            {
                category = CustomizationModule.WHEEL,
                angleConstraints = new CameraOrbiter.AngleConstraints { xMin = -10, xMax = 10, yMin = 0, yMax = 5, zoomMin = 1f, zoomMax = 2f }
            } };
            // The garage's rig: the camera under the orbiter, which orbits the car.
            var orbiter = new GameObject("Orbiter").AddComponent<CameraOrbiter>();
            orbiter.transform.SetParent(controller.transform);
            var camera = new GameObject("Camera").AddComponent<Camera>();
            camera.transform.SetParent(orbiter.transform);
            orbiter.mode = GarageCamera.CameraMode.Tween;
            controller.cameraOrbiter = orbiter;
            // One step lets the controller and orbiter start before tab changes.
            Engine.Step();

            // SKIN has no constraint entry, so the orbiter stays under the controller.
            controller.OnTabChanged(CustomizationModule.SKIN);
            Assert.Same(controller.transform, orbiter.transform.parent);

            // WHEEL reparents the orbiter onto the mount and switches it to FocusPoint mode.
            controller.OnTabChanged(CustomizationModule.WHEEL);
            Assert.Same(controller.targetCameraMount, orbiter.transform.parent);
            Assert.Equal(GarageCamera.CameraMode.FocusPoint, orbiter.mode);
            Engine.RunFor(3f);
            // After three seconds, the camera sits 2 units from the wheel node, to two decimal
            // places, though the mount itself is 5 units away.
            Assert.Equal(2f, Vector3.Distance(camera.transform.position, new Vector3(1f, 0.3f, 1.5f)), 2);

            // Closing while the WHEEL framing is active returns the orbiter under the controller
            // at zero local position and restores Tween mode.
            controller.OnTabChanged(CustomizationModule.WHEEL);
            controller.OnScreenClose();
            Assert.Same(controller.transform, orbiter.transform.parent);
            Assert.Equal(Vector3.zero, orbiter.transform.localPosition);
            Assert.Equal(GarageCamera.CameraMode.Tween, orbiter.mode);
        }
    }
}
