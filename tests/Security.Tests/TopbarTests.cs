/*
 * Drives the navigation top bar through a navigation canvas built by hand. The tests show screens
 * by type, let a few frames pass, and check three things. First, the bar appears only on a screen
 * that lists it. Second, its currency and distance labels follow the player record while the bar
 * is visible and refresh when it shows again. Third, ConfigureTopBar cross-fades the title and
 * back icon between two slots in the current language, and the bar's buttons lead to the store,
 * back and settings. The constructor waits for the managers to boot, builds every panel under one
 * root and adds the navigation manager last.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class TopbarTests : EngineTest
    {
        // The navigation canvas as its scene holds it: a home screen that shows the top bar, a garage
        // screen without it, the store and a settings screen; the top bar with its labels, title and
        // back slots, buttons and sequences.
        readonly GameObject root;
        readonly UIBlankScreen home;
        readonly UIGarageScreen garage;
        readonly UIStore store;
        readonly ExampleScreen settings;
        readonly UITopbar bar;
        readonly UINavigationManager nav;
        readonly PlayerInfo_DAO player;
        /// <summary>
        /// Two separate sprite objects, so the assertions can tell by reference which icon the back
        /// swap put in a slot.
        /// </summary>
        readonly Sprite backSprite = Sprite.Create(null, default, default, 100f);
        readonly Sprite settingsSprite = Sprite.Create(null, default, default, 100f);

        public TopbarTests()
        {
            // The boot must finish first, because the player record and the localization read
            // below come from the booted managers.
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            player = ManagerDAO.Instance.PlayerInfo;
            root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            Panel<UILoadingProcess>();
            home = Panel<UIBlankScreen>();
            garage = Panel<UIGarageScreen>();
            store = Panel<UIStore>();
            store.packsContainer = new GameObject("packs").transform;
            store.whiteVeilBehaviour = new GameObject("veil").AddComponent<VeilActivation>();
            settings = Panel<ExampleScreen>();
            // Settings is reached through the navigation's screen list by ID, so it is registered
            // there as well as being a child panel.
            Navigation.Instance.screens.Add(new Navigation.ScreenEntry { screenID = ScreenID.Settings, panel = settings });
            bar = TopBar();
            // Only the home screen lists the bar, which is why the garage and store tests expect
            // it hidden.
            home.topBars = new NavTopBar[] { bar };
            // The navigation manager is added after every panel exists, and one step lets it start
            // before any test shows a screen.
            nav = root.AddComponent<UINavigationManager>();
            Engine.Step();
        }

        // The bar listens to the language from its Awake on: the next test's boot must not call it.
        public override void Dispose()
        {
            LocalizationManager.OnLocalized = null;
            base.Dispose();
        }

        T Panel<T>() where T : NavPanel
        {
            // Each panel gets its own canvas; Visible reads that canvas's enabled flag, not the
            // object's active state.
            GameObject go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(root.transform);
            return go.AddComponent<T>();
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name, typeof(T));
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>();
        }

        UITopbar TopBar()
        {
            GameObject go = new GameObject("UITopbar", typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasGroup));
            // The bar stays inactive while it is wired, so UITopbar and its helpers only wake at
            // SetActive(true), with every reference set.
            go.SetActive(false);
            go.transform.SetParent(root.transform);
            UITopbar topbar = go.AddComponent<UITopbar>();
            topbar.ScreenTitle = go.AddComponent<TopBarTitleSwap>();
            topbar.ScreenTitle.labelA = Child<TextMeshProUGUI>(go, "titleA");
            topbar.ScreenTitle.labelB = Child<TextMeshProUGUI>(go, "titleB");
            topbar.backSwap = go.AddComponent<TopbarBackSwap>();
            topbar.backSwap.backIconA = Child<Image>(go, "backIconA");
            topbar.backSwap.backIconB = Child<Image>(go, "backIconB");
            // backSprite and settingsSprite are non-public instance fields, so they are set by
            // reflection; if either name changes, GetField returns null and the SetValue call
            // throws.
            FieldInfo Sprite(string name) { return typeof(TopbarBackSwap).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance); }
            Sprite("backSprite").SetValue(topbar.backSwap, backSprite);
            Sprite("settingsSprite").SetValue(topbar.backSwap, settingsSprite);
            UITopbarSequences sequences = go.AddComponent<UITopbarSequences>();
            sequences.topbarTitleA = Child<CanvasGroup>(go, "titleGroupA");
            sequences.topbarTitleB = Child<CanvasGroup>(go, "titleGroupB");
            sequences.topbarBackA = Child<CanvasGroup>(go, "backA");
            sequences.topbarBackB = Child<CanvasGroup>(go, "backB");
            sequences.topbarBackARect = (RectTransform)sequences.topbarBackA.transform;
            sequences.topbarBackBRect = (RectTransform)sequences.topbarBackB.transform;
            sequences.topbarProgress = Child<CanvasGroup>(go, "progress");
            sequences.topbarStore = Child<CanvasGroup>(go, "store");
            // The cross-fade lasts 0.5 s, so each 0.6 s run in the tests covers one whole fade.
            sequences.crossfadeDuration = 0.5f;
            topbar.topbarSequences = sequences;
            topbar.currencyLabel = Child<TextMeshProUGUI>(go, "currency");
            topbar.distanceLabel = Child<TextMeshProUGUI>(go, "distance");
            topbar.TopLeftButton = Child<Button>(go, "topLeft");
            topbar.StoreButton = Child<Button>(go, "storeButton");
            topbar.btBack = Child<Button>(go, "btBack");
            go.SetActive(true);
            return topbar;
        }

        /// <summary>
        /// Going by the canvas's enabled flag, a hidden panel counts as not visible even while its
        /// object stays active.
        /// </summary>
        static bool Visible(NavPanel panel) { return panel.GetComponent<Canvas>().enabled; }

        /// <summary>
        /// Calls the button's pointer-click handler directly with a left-button event, so no
        /// raycast is involved.
        /// </summary>
        static void Click(Button button) { button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left }); }

        void Show<T>() where T : NavScreen
        {
            nav.ShowScreen<T>();
            // Three frames let the screen change finish before anything is asserted.
            Engine.RunFrames(3);
        }

        [Fact]
        public void TheBarShowsTheRecordWhileShownAndAgainAfterBeingHidden()
        {
            // The currency is set before the screen is shown, so the first refresh already reads
            // 250.
            player.totalCurrency = 250;
            Show<UIBlankScreen>();
            Assert.True(Visible(bar));
            Assert.Equal("250", bar.currencyLabel.text);
            CarInfo next = ManagerCarInfo.Instance.GetNextCarToUnlockByDistance();
            Assert.Equal("Distance left " + next.meters, bar.distanceLabel.text);
            Assert.Equal("Start game", bar.ScreenTitle.labelA.text);

            // While the bar is shown, its labels follow the record with no further Show: 300
            // appears at once, and 12.9 driven metres read as 12, cut down rather than rounded.
            player.totalCurrency = 300;
            player.totalMetersDriven = 12.9f;
            Assert.Equal(("300", "12"), (bar.currencyLabel.text, bar.distanceLabel.text));

            // Once the garage hides the bar, it stops following the record: currency 5 still reads
            // 300.
            Show<UIGarageScreen>();
            Assert.False(Visible(bar));
            player.totalCurrency = 5;
            Assert.Equal("300", bar.currencyLabel.text);

            // Going back to home refreshes the bar: it reads 5, and the distance left is the next
            // car's metres minus the 12 driven, so a 500 m car would read 488.
            nav.Back();
            Engine.RunFrames(3);
            Assert.True(Visible(bar));
            Assert.Equal(("5", "Distance left " + (next.meters - 12)), (bar.currencyLabel.text, bar.distanceLabel.text));
            player.totalMetersDriven = 40f;
            Assert.Equal("40", bar.distanceLabel.text);
        }

        [Fact]
        public void ConfiguringTheBarCrossFadesToTheOtherSlotInTheCurrentLanguage()
        {
            Show<UIBlankScreen>();
            // The new title goes to slot B while slot A keeps the old one, and slot B of the back
            // icon gets the back sprite.
            bar.ConfigureTopBar(UIStore.Placement.top_bar_main, UITopbar.TopLeftButtonState.BACK, false, true, "UI_MAIN_MENU", TopbarSequenceType.CrossFade);
            Assert.Equal(("Main menu", "Start game"), (bar.ScreenTitle.labelB.text, bar.ScreenTitle.labelA.text));
            Assert.Same(backSprite, bar.backSwap.backIconB.sprite);
            // After one 0.5 s fade, title A is at alpha 0, title B and back B at 1, and the
            // progress group at 0.
            Engine.RunFor(0.6f);
            UITopbarSequences sequences = bar.topbarSequences;
            Assert.Equal((0f, 1f, 1f, 0f), (sequences.topbarTitleA.alpha, sequences.topbarTitleB.alpha, sequences.topbarBackB.alpha, sequences.topbarProgress.alpha));

            // Switching to French relocalizes the shown title and the distance label at once, with
            // no new ConfigureTopBar call.
            Managers.Instance.localizationManager.SetLanguage(LocalizationManager.Language.FR);
            Assert.Equal("Menu principal", bar.ScreenTitle.labelB.text);
            Assert.StartsWith("Distance restante ", bar.distanceLabel.text);

            // The same title again comes in on slot A, which must hold it too.
            bar.ConfigureTopBar(UIStore.Placement.top_bar_main, UITopbar.TopLeftButtonState.SETTINGS, false, true, "UI_MAIN_MENU", TopbarSequenceType.CrossFade);
            Engine.RunFor(0.6f);
            Assert.Equal(("Menu principal", 1f), (bar.ScreenTitle.labelA.text, sequences.topbarTitleA.alpha));
            Assert.Same(settingsSprite, bar.backSwap.backIconA.sprite);
        }

        [Fact]
        public void ButtonsOpenTheStoreAtTheBarsPlacementGoBackAndOpenSettings()
        {
            // Showing the garage first puts it in the history, so the top-left button in BACK
            // state returns to it.
            Show<UIGarageScreen>();
            Show<UIBlankScreen>();
            bar.ConfigureTopBar(UIStore.Placement.top_bar_garage, UITopbar.TopLeftButtonState.BACK, false, true, "UI_MAIN_MENU");
            Click(bar.TopLeftButton);
            Engine.RunFrames(3);
            Assert.Same(garage, nav.GetCurrentScreen());

            Show<UIBlankScreen>();
            // The store opens with the placement last passed to ConfigureTopBar, top_bar_garage
            // here, and it hides the bar.
            Click(bar.StoreButton);
            Engine.RunFrames(3);
            Assert.Same(store, nav.GetCurrentScreen());
            Assert.Equal(UIStore.Placement.top_bar_garage, store.placement);
            Assert.False(Visible(bar));

            nav.Back();
            Engine.RunFrames(3);
            // In SETTINGS state the same top-left button opens the registered settings screen
            // instead of going back.
            bar.ConfigureTopBar(UIStore.Placement.top_bar_main, UITopbar.TopLeftButtonState.SETTINGS, false, true, "UI_MAIN_MENU");
            Click(bar.TopLeftButton);
            Engine.RunFrames(3);
            Assert.Same(settings, nav.GetCurrentScreen());
        }

        [Fact]
        public void BackFromTheFirstScreenFallsBackToTheStore()
        {
            // With home the only screen shown there is no history, and Back lands on the store.
            Show<UIBlankScreen>();
            bar.ConfigureTopBar(UIStore.Placement.top_bar_main, UITopbar.TopLeftButtonState.BACK, false, true, "UI_MAIN_MENU");
            Click(bar.TopLeftButton);
            Engine.RunFrames(3);
            Assert.Same(store, nav.GetCurrentScreen());
        }
    }
}
