/*
 * Drives the navigation manager through a simulated engine. Each test builds panels under one root
 * canvas with Panel and calls Manager last. Frames are stepped between calls because showing,
 * hiding and transitions finish over later frames. Visibility is read from each panel's Canvas and
 * clickability from its GraphicRaycaster. The manager's static screen and pop-up callbacks append
 * to the events list, so the order of notifications can be checked. The tests cover screen changes
 * and back, screens that hold their callbacks, in-sequences with top bars, stacked and queued
 * pop-ups, forced unstacking, toasts and the loading overlay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class NavigationTests : EngineTest
    {
        // The navigation canvas as its scene holds it: a canvas with its panels under it, each with
        // its own canvas and raycaster. The manager comes last, as it gathers its panels on Awake.
        protected readonly GameObject root;
        /// <summary>
        /// Filled in call order by the callbacks that Manager installs. Each entry is a prefix such
        /// as "shown" or "popup hidden" followed by the panel's GameObject name, which Panel sets
        /// to the component's type name.
        /// </summary>
        protected readonly List<string> events = new List<string>();

        /// <summary>
        /// The root carries a CanvasGroup, whose interactable flag one test reads to check that
        /// input is given back to the whole canvas.
        /// </summary>
        public NavigationTests() { root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup)); }

        /// <summary>
        /// Names the GameObject after the panel type, which the event strings and the ReportLink
        /// value rely on. The Canvas and GraphicRaycaster are added with the object, so Visible and
        /// Clickable always find them.
        /// </summary>
        protected T Panel<T>() where T : NavPanel
        {
            GameObject go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(root.transform);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// The callbacks are static, so each call points them at this test's list. The single
        /// Engine.Step lets the manager run its first frame before the test uses it.
        /// </summary>
        protected UINavigationManager Manager()
        {
            UINavigationManager nav = root.AddComponent<UINavigationManager>();
            UINavigationManager.ScreenShowed = s => events.Add("shown " + s.name);
            UINavigationManager.ScreenHidden = s => events.Add("hidden " + s.name);
            UINavigationManager.PopUpShowed = p => events.Add("popup shown " + p.name);
            UINavigationManager.PopUpHidden = p => events.Add("popup hidden " + p.name);
            Engine.Step();
            return nav;
        }

        protected static bool Visible(NavPanel panel) { return panel.GetComponent<Canvas>().enabled; }

        protected static bool Clickable(NavPanel panel) { return panel.GetComponent<GraphicRaycaster>().enabled; }

        /// <summary>
        /// Sends a left-button click through the button's pointer handler, so its onClick listeners
        /// run as for a tap. Button ignores clicks from other pointer buttons, which is why the
        /// button is set explicitly.
        /// </summary>
        static void Click(Button button) { button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left }); }

        [Fact]
        public void ButtonsGoToAScreenAndBack()
        {
            UIBlankScreen blank = Panel<UIBlankScreen>();
            ExampleScreen example = Panel<ExampleScreen>();
            // The go button sits under the blank screen and names its target by type name as a
            // string. The back button sits under the example screen, so each click comes from the
            // screen that is showing.
            Button goButton = new GameObject("go", typeof(Button)).GetComponent<Button>();
            goButton.gameObject.AddComponent<GoToScreenButton>().screenType_readOnly = "ExampleScreen";
            goButton.transform.SetParent(blank.transform);
            Button backButton = new GameObject("back", typeof(Button)).GetComponent<Button>();
            backButton.gameObject.AddComponent<GoToBackButton>();
            backButton.transform.SetParent(example.transform);
            UINavigationManager nav = Manager();
            // Before any ShowScreen call, no panel has its canvas enabled.
            Assert.False(Visible(blank) || Visible(example));

            Assert.Same(blank, nav.ShowScreen<UIBlankScreen>());
            // Each screen change is given two frames to finish, since the show path runs over more
            // than one frame.
            Engine.RunFrames(2);
            Assert.Same(blank, nav.GetCurrentScreen());
            Assert.True(Visible(blank) && Clickable(blank));

            Click(goButton);
            Engine.RunFrames(2);
            Assert.Same(example, nav.GetCurrentScreen());
            Assert.Same(blank, nav.GetPreviousScreen());
            Assert.Equal(typeof(UIBlankScreen), nav.PreviousScreenType);
            Assert.False(Visible(blank));
            Assert.True(Visible(example) && nav.IsInputEnabled());

            Click(backButton);
            Engine.RunFrames(2);
            Assert.Same(blank, nav.GetCurrentScreen());
            Assert.False(Visible(example));
            // Going forward hides the old screen before showing the new one, and going back does
            // the same in reverse, so hidden and shown events alternate.
            Assert.Equal(new[] { "shown UIBlankScreen", "hidden UIBlankScreen", "shown ExampleScreen", "hidden ExampleScreen", "shown UIBlankScreen" }, events);
            // ReportLink returns a map keyed by label, and the current screen is reported by its
            // GameObject name.
            Assert.Equal("UIBlankScreen", nav.ReportLink()["Current screen"]);
        }

        // A screen that overrides every step, holds its callback for a while, and counts the calls.
        class SlowScreen : NavScreen
        {
            /// <summary>
            /// Records each overridden step, so the test can check which steps were called and in
            /// what order.
            /// </summary>
            public readonly List<string> steps = new List<string>();
            public System.Action release;

            public override void ConfigureScreen(System.Action<NavScreen, NavTopBar[]> callback) { steps.Add("screen"); base.ConfigureScreen(callback); }
            /// <summary>
            /// The pre-show callback is not passed on here but kept in release. The show stays
            /// stalled until the test calls it, which is why the screen stays hidden and input
            /// stays off.
            /// </summary>
            public override void ConfigurePreShow(System.Action<NavScreen> callback) { steps.Add("preshow"); release = () => base.ConfigurePreShow(callback); }
            public override void ConfigurePostShow(System.Action<NavScreen> callback) { steps.Add("postshow"); base.ConfigurePostShow(callback); }
            public override void ConfigurePreHide(System.Action<NavScreen> callback) { steps.Add("prehide"); base.ConfigurePreHide(callback); }
            /// <summary>
            /// Records the manager's notice that Back found no earlier screen, without calling the
            /// base behaviour.
            /// </summary>
            public override void NoScreensToShowOnBack() { steps.Add("no screens"); }
            /// <summary>
            /// Left empty, so showing this screen needs no top bars.
            /// </summary>
            public override void ConfigureTopBars() { }
        }

        [Fact]
        public void BackFromTheFirstScreenStaysAndTellsIt()
        {
            SlowScreen first = Panel<SlowScreen>();
            UINavigationManager nav = Manager();
            nav.ShowScreen<SlowScreen>();
            Engine.RunFrames(2);
            // While release is pending, the screen's canvas stays off and the manager keeps input
            // disabled.
            Assert.False(Visible(first));
            Assert.False(nav.IsInputEnabled());

            first.release();
            Engine.RunFrames(2);
            // With only one screen in the history, Back keeps it current and calls
            // NoScreensToShowOnBack. No prehide appears in the steps, so the screen is never
            // hidden.
            nav.Back();
            Engine.RunFrames(2);
            Assert.Same(first, nav.GetCurrentScreen());
            Assert.True(Visible(first));
            Assert.Equal(new[] { "screen", "preshow", "postshow", "no screens" }, first.steps);
        }

        [Fact]
        public void ScreenWaitsForItsInSequenceAndShowsItsTopBars()
        {
            UIBlankScreen blank = Panel<UIBlankScreen>();
            ExampleScreen example = Panel<ExampleScreen>();
            UITobBarFloatingScreen bar = Panel<UITobBarFloatingScreen>();
            example.topBars = new NavTopBar[] { bar };
            example.defaultInSequence = example.gameObject.AddComponent<AimSequence>();
            // The in-sequence scales the screen between zero and its own scale over 0.5 s. With
            // from set, the zero vector is the start value, so the screen grows into view.
            example.defaultInSequence.steps.Add(new AimSequenceStep { target = example.gameObject, animationType = AnimType.Scale, targetVector3 = Vector3.zero, from = true, duration = 0.5f });
            UINavigationManager nav = Manager();
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);

            nav.ShowScreen<ExampleScreen>();
            // After five frames the screen and its top bar are shown, but the screen takes no
            // clicks while its sequence is still running.
            Engine.RunFrames(5);
            Assert.True(Visible(example) && Visible(bar));
            Assert.False(Clickable(example));
            Assert.True(example.transform.localScale.x < 1f);
            // 0.6 s outlasts the 0.5 s sequence. After it, the scale is back to one, clicks are
            // taken and the screen state is Enabled.
            Engine.RunFor(0.6f);
            Assert.Equal(Vector3.one, example.transform.localScale);
            Assert.True(Clickable(example));
            Assert.Equal(NavScreen.NavScreenlState.Enabled, example.screenState);

            // Going back from the example screen also hides its top bar and sets the bar Disabled.
            nav.Back();
            Engine.RunFrames(2);
            Assert.False(Visible(bar));
            Assert.Equal(NavPanel.NavPanelState.Disabled, bar.navPanelState);
        }

        [Fact]
        public void PopUpOverAPopUpAndBackDownToTheScreen()
        {
            UIBlankScreen blank = Panel<UIBlankScreen>();
            UIExitPopUp first = Panel<UIExitPopUp>();
            UILoadingProcess second = Panel<UILoadingProcess>();
            UINavigationManager nav = Manager();
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);

            // A pop-up leaves the screen under it visible but takes away its clicks.
            nav.ShowPopUp<UIExitPopUp>();
            Engine.RunFrames(3);
            Assert.False(Clickable(blank));
            Assert.True(Visible(blank) && Clickable(first));
            // A second pop-up marks the first as HasPopUpOnTop. The first stays visible, while
            // only the top one takes clicks.
            nav.ShowPopUp<UILoadingProcess>();
            Engine.RunFrames(3);
            Assert.Equal(NavPanel.NavPanelState.HasPopUpOnTop, first.navPanelState);
            Assert.True(Visible(first) && Clickable(second));
            Assert.Equal(2, nav.ActivePopups);

            // Back closes only the top pop-up and gives clicks back to the one under it.
            // ClosePopup on the last one then gives them back to the screen.
            nav.Back();
            Engine.RunFrames(3);
            Assert.False(Visible(second));
            Assert.True(Clickable(first));
            first.ClosePopup();
            Engine.RunFrames(3);
            Assert.True(Clickable(blank));
            Assert.Equal(0, nav.ActivePopups);
            // No screen event appears while pop-ups come and go, because the screen itself is
            // never hidden.
            Assert.Equal(new[] { "shown UIBlankScreen", "popup shown UIExitPopUp", "popup shown UILoadingProcess", "popup hidden UILoadingProcess", "popup hidden UIExitPopUp" }, events);
        }

        [Fact]
        public void PopUpAskedForWhileAnotherClosesShowsAfterIt()
        {
            Panel<UIBlankScreen>();
            UIExitPopUp first = Panel<UIExitPopUp>();
            UILoadingProcess second = Panel<UILoadingProcess>();
            // The fade sequence drives the pop-up's CanvasGroup alpha over its transition time. It
            // is set as the pop-up's default sequences, so both showing and closing run through
            // it.
            DefaultSequencesNavPopUp fade = first.gameObject.AddComponent<DefaultSequencesNavPopUp>();
            fade.popUpGroup = first.gameObject.AddComponent<CanvasGroup>();
            fade.transitionDuration = 0.5f;
            first.defaultSequences = fade;
            bool closed = false;
            first.OnCloseCallback = () => closed = true;
            UINavigationManager nav = Manager();
            nav.ShowScreen<UIBlankScreen>();
            nav.ShowPopUp<UIExitPopUp>();
            Engine.RunFrames(3);
            Assert.True(fade.popUpGroup.alpha < 1f);
            Engine.RunFor(0.6f);
            Assert.Equal(1f, fade.popUpGroup.alpha);

            // At 0.2 s into the 0.5 s close fade, the second pop-up is asked for. It counts as
            // active at once, but it stays hidden while the first one is still fading.
            nav.CloseLastPopUp();
            Engine.RunFor(0.2f);
            nav.ShowPopUp(second);
            Assert.Equal(2, nav.ActivePopups);
            Engine.RunFrames(3);
            Assert.False(Visible(second));
            // Once the fade has ended (0.2 + 0.4 s), the first pop-up's close callback has run,
            // its alpha is zero and it is Disabled. Only then is the second pop-up shown, leaving
            // one active.
            Engine.RunFor(0.4f);
            Engine.RunFrames(3);
            Assert.True(closed);
            Assert.Equal(0f, fade.popUpGroup.alpha);
            Assert.True(Visible(second) && Clickable(second));
            Assert.Equal(NavPanel.NavPanelState.Disabled, first.navPanelState);
            Assert.Equal(1, nav.ActivePopups);
        }

        [Fact]
        public void BackWaitsOutATransitionAndForcedUnstackGivesInputBack()
        {
            UIBlankScreen blank = Panel<UIBlankScreen>();
            Panel<UIExitPopUp>();
            Panel<UILoadingProcess>();
            UINavigationManager nav = Manager();
            nav.ShowScreen<UIBlankScreen>();
            Engine.RunFrames(2);
            nav.ShowPopUp<UIExitPopUp>();
            nav.ShowPopUp<UILoadingProcess>();
            // Back is called while both pop-ups are still opening. Six frames later both are still
            // counted, so the Back call closed neither of them.
            nav.Back();
            Engine.RunFrames(6);
            Assert.Equal(2, nav.ActivePopups);

            // ForceUnstackAllPopups empties the stack, including a pop-up asked for just before
            // the second call. It gives input back to the manager, the screen and the root
            // CanvasGroup.
            nav.ForceUnstackAllPopups();
            nav.ShowPopUp<UIExitPopUp>();
            nav.ForceUnstackAllPopups();
            Engine.RunFrames(2);
            Assert.Equal(0, nav.ActivePopups);
            Assert.True(nav.IsInputEnabled() && Clickable(blank));
            Assert.True(root.GetComponent<CanvasGroup>().interactable);
        }

        [Fact]
        public void ToastClosesItselfAfterItsTime()
        {
            UIInvisibleToast toast = Panel<UIInvisibleToast>();
            toast.timeToClose = 1f;
            UINavigationManager nav = Manager();
            // Set after Manager, since Manager installs no toast callback.
            UINavigationManager.ToastHidden = t => events.Add("toast hidden");
            nav.ShowToast<UIInvisibleToast>();
            Engine.RunFrames(2);
            Assert.True(toast.IsVisible && Visible(toast));
            // 1.1 s passes the 1 s timeToClose, so the toast hides itself and ToastHidden fires
            // exactly once.
            Engine.RunFor(1.1f);
            Assert.False(toast.IsVisible || Visible(toast));
            Assert.Equal(new[] { "toast hidden" }, events);
        }

        [Fact]
        public void LoadingOverlayWaitsForOpenPopUpsBeforeItGoes()
        {
            Panel<UIBlankScreen>();
            Panel<UILoadingProcess>();
            UINavigationManager nav = Manager();
            // The overlay is its own canvas outside the navigation root, with a spinner object
            // that ToggleLoading turns on and off.
            GameObject overlay = new GameObject("LV_Loading", typeof(Canvas), typeof(GraphicRaycaster));
            LV_LoadingManager loading = overlay.AddComponent<LV_LoadingManager>();
            loading.canvas = overlay.GetComponent<Canvas>();
            loading.raycaster = overlay.GetComponent<GraphicRaycaster>();
            loading.parent = new GameObject("spinner");
            loading.parent.SetActive(false);
            int disabled = 0;
            LV_LoadingManager.OnLoadingDisabled = () => disabled++;

            loading.ToggleLoading(true);
            Engine.Step();
            Assert.True(loading.parent.activeSelf && loading.canvas.enabled && loading.raycaster.enabled);
            nav.ShowScreen<UIBlankScreen>();
            nav.ShowPopUp<UILoadingProcess>();
            Engine.RunFrames(3);
            // Turning loading off while a pop-up is open leaves the spinner on and does not fire
            // OnLoadingDisabled.
            loading.ToggleLoading(false);
            Engine.RunFrames(3);
            Assert.True(loading.parent.activeSelf);
            Assert.Equal(0, disabled);

            // Closing the last pop-up lets the pending switch-off complete: the spinner, canvas
            // and raycaster go off, and the callback fires once.
            nav.CloseLastPopUp();
            Engine.RunFrames(3);
            Assert.False(loading.parent.activeSelf || loading.canvas.enabled || loading.raycaster.enabled);
            Assert.Equal(1, disabled);
        }
    }
}
