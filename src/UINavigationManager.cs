/*
 * Runs the UI navigation for one canvas: screens, pop-ups, top bars and toasts. A screen is shown
 * through a chain of callbacks: ConfigureScreen, then PreHide on the current screen, PreShow, the
 * in and out sequences, and PostShow. Each step hands over to the next, and the input counter
 * stays raised until the chain ends. Pop-ups stack over the screen and over each other, and those
 * asked for during a transition wait in their own stack. A static dictionary records the current
 * screen, the previous screen and the step in progress, and ReportLink hands it out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
public class UINavigationManager : WELDALOR.SceneSingleton<UINavigationManager> {
	[SerializeField] private NavScreen[] screens;
	[SerializeField] private NavPopUp[] popUps;
	[SerializeField] private NavToast[] toasts;
	[SerializeField] private NavTopBar[] topBars;
	/// <summary>
	/// Set from outside through ToggleUserInput; the counter below is the manager's own.
	/// </summary>
	[SerializeField] public bool userInputEnabled;
	/// <summary>
	/// Number of running transitions; input is on only at zero.
	/// </summary>
	[SerializeField] private int internal_userInputEnabled;
	/// <summary>
	/// When true, the screen being left is not pushed on stackedScreens.
	/// </summary>
	[SerializeField] private bool fromBackScreen;
	/// <summary>
	/// Set from _ShowScreen until the PostShow callback; while set, other screen requests are
	/// queued and pop-ups wait.
	/// </summary>
	[field: SerializeField]public NavScreen wantedScreenToShow { get; private set; }
	/// <summary>
	/// One slot only: if B and then C are asked for while A comes in, only C is shown after A.
	/// </summary>
	[SerializeField] private NavScreen _nextScreenToShow;
	[SerializeField] private NavTopBar[] wantedTopBars;
	[SerializeField] private NavScreen previousScreen;
	public Type PreviousScreenType { get; private set; }
	[SerializeField] private NavScreen currentScreen;
	/// <summary>
	/// Screens left by forward navigation, popped by Back.
	/// </summary>
	[SerializeField] private Stack<NavScreen> stackedScreens;
	/// <summary>
	/// Set from _CloseCurrentPopUp until its PostHide callback; while set, CloseLastPopUp does
	/// nothing.
	/// </summary>
	[SerializeField] private NavPopUp closingPopUp;
	[SerializeField] private NavPopUp currentPopUp;
	[SerializeField] private NavPopUp previousPopUp;
	/// <summary>
	/// A stack, so the pop-up asked for last is shown first.
	/// </summary>
	private Stack<NavPopUp> waitingPopUps;
	/// <summary>
	/// Pop-ups under currentPopUp, still in sight but without input.
	/// </summary>
	private Stack<NavPopUp> stackedPopUps;
	[SerializeField] private List<NavTopBar> activeTopBars;
	[SerializeField] private List<NavToast> activeToasts;
	private Canvas canvas;
	private CanvasGroup canvasGroup;
	private Camera canvasCamera;
	private Transform safeArea;
	public static event Action Started;
	public static Action<NavScreen> ScreenShowed;
	public static Action<NavScreen> ScreenHidden;
	public static Action<NavPopUp> PopUpShowed;
	public static Action<NavPopUp> PopUpHidden;
	public static Action<NavTopBar> TobBarShowed;
	public static Action<NavTopBar> TobBarHidden;
	public static Action<NavToast> ToastShowed;
	public static Action<NavToast> ToastHidden;
	/// <summary>
	/// Static, so every instance shares it; created once in Awake and keyed by the constants below.
	/// </summary>
	private static Dictionary<string, string> BugsnagReport;
	private const string ScreenState = "Screen state";
	private const string CurrentScreen = "Current screen";
	private const string PreviousScreen = "Previous screen";
	private const string PreShow = "Preparing for show";
	private const string Showing = "Showing";
	private const string PreHide = "Preparing for Hide";
	private const string NoScreen = "None";
	public string Name() {
		return nameof(UINavigationManager);
	}
	public Dictionary<string, string> ReportLink() {
		return BugsnagReport;
	}
	/// <summary>
	/// Overwrites the entry, so the dictionary must exist first; Awake creates it before any call.
	/// </summary>
	private static void UpdateCurrentScreen(string screen) {
		BugsnagReport[CurrentScreen] = screen;
	}
	private static void UpdatePreviousScreen(string screen) {
		BugsnagReport[PreviousScreen] = screen;
	}
	private static void UpdateScreenState(string state) {
		BugsnagReport[ScreenState] = state;
	}
	/// <summary>
	/// Takes its canvas and registers the panels it holds; the scene may have listed others already.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		canvas = GetComponent<Canvas>();
		canvasGroup = GetComponent<CanvasGroup>();
		// Without a canvas there is no camera, and the root falls back to this transform.
		canvasCamera = canvas != null ? canvas.worldCamera : null;
		safeArea = canvas != null ? canvas.transform : transform;
		stackedScreens = new Stack<NavScreen>();
		stackedPopUps = new Stack<NavPopUp>();
		waitingPopUps = new Stack<NavPopUp>();
		activeTopBars = new List<NavTopBar>();
		activeToasts = new List<NavToast>();
		// Kept across instances, so a new manager overwrites the entries instead of replacing the
		// dictionary.
		if (BugsnagReport == null)
			BugsnagReport = new Dictionary<string, string>();
		UpdateCurrentScreen(NoScreen);
		UpdatePreviousScreen(NoScreen);
		userInputEnabled = true;
		internal_userInputEnabled = 0;
		// The true argument includes inactive children; panels already listed in the serialized
		// arrays are skipped.
		foreach (NavScreen screen in GetComponentsInChildren<NavScreen>(true))
			AddScreen(screen);
		foreach (NavPopUp popUp in GetComponentsInChildren<NavPopUp>(true))
			AddPopUp(popUp);
		foreach (NavToast toast in GetComponentsInChildren<NavToast>(true))
			AddToast(toast);
		foreach (NavTopBar topBar in GetComponentsInChildren<NavTopBar>(true))
			AddTopBar(topBar);
	}
	private void OnDisable() {
	}
	/// <summary>
	/// Every panel starts hidden; the first screen is shown by whoever listens to Started.
	/// </summary>
	private void Start() {
		// Null arrays are skipped; only panels whose state is Disabled get their canvas closed.
		foreach (NavPanel panel in new NavPanel[][] { screens, popUps, toasts, topBars }.Where(panels => panels != null).SelectMany(panels => panels))
			if (panel.navPanelState == NavPanel.NavPanelState.Disabled)
				DisablePanel(panel, true);
		// Raised after the panels are hidden, so a listener can show the first screen on a clean
		// canvas.
		Started?.Invoke();
	}
	private void Update() {
		// Reapplies interactable every frame, so a change to the serialized flag takes effect.
		CheckUserInput();
	}
	public void AddScreen(NavScreen screen) {
		// AddtoArray builds a new array one longer; with 3 screens registered, the result holds 4.
		if (screens == null || !screens.Contains(screen))
			screens = AddtoArray(screens, screen);
	}
	public void AddPopUp(NavPopUp popUp) {
		if (popUps == null || !popUps.Contains(popUp))
			popUps = AddtoArray(popUps, popUp);
	}
	public void AddToast(NavToast toast) {
		if (toasts == null || !toasts.Contains(toast))
			toasts = AddtoArray(toasts, toast);
	}
	public void AddTopBar(NavTopBar topBar) {
		if (topBars == null || !topBars.Contains(topBar))
			topBars = AddtoArray(topBars, topBar);
	}
	/// <summary>
	/// Input is off while the public flag is off or while any transition is running.
	/// </summary>
	public bool IsInputEnabled() {
		return userInputEnabled && internal_userInputEnabled == 0;
	}
	/// <summary>
	/// Pop-ups open: the one on top, those under it and those waiting to show.
	/// </summary>
	public int ActivePopups {
		// One on top, two under it and one waiting gives 4.
		get { return (currentPopUp != null ? 1 : 0) + stackedPopUps.Count + waitingPopUps.Count; }
	}
	/// <summary>
	/// A copy, so changing the list does not change what is registered.
	/// </summary>
	public List<NavPopUp> PopUps => popUps != null ? popUps.ToList() : new List<NavPopUp>();
	/// <summary>
	/// Matching uses IsInstanceOfType, so a screen of a derived type answers for its base type; the
	/// first match in array order wins.
	/// </summary>
	public T GetScreen<T>() where T : NavScreen => (T)GetScreen(typeof(T));
	public T GetPopUp<T>() where T : NavPopUp => (T)GetPopUp(typeof(T));
	public T GetTopBar<T>() where T : NavTopBar => (T)GetTopBar(typeof(T));
	public Canvas GetCanvas() {
		return canvas;
	}
	public Transform GetCanvasRoot() {
		return safeArea;
	}
	public NavScreen GetCurrentScreen() {
		return currentScreen;
	}
	public Camera GetCanvasCamera() {
		return canvasCamera;
	}
	public NavScreen GetPreviousScreen() {
		return previousScreen;
	}
	/// <summary>
	/// The panel the scene gives Navigation for the id, or null.
	/// </summary>
	public NavPanel FindScreen(ScreenID screenID) {
		return Navigation.instance.screens.Find(x => x.screenID == screenID)?.panel;
	}
	private NavScreen GetScreen(Type _type) {
		// Null when the array is null or nothing matches.
		return screens?.FirstOrDefault(_type.IsInstanceOfType);
	}
	private NavPopUp GetPopUp(Type _type) {
		return popUps?.FirstOrDefault(_type.IsInstanceOfType);
	}
	private NavToast GetToast(Type _type) {
		return toasts?.FirstOrDefault(_type.IsInstanceOfType);
	}
	/// <summary>
	/// A screen may name a top bar that is not registered (a prefab): the registered one of its type
	/// stands for it, or it is registered.
	/// </summary>
	private NavTopBar GetOrAddTopBars(NavTopBar topBar) {
		// Null passes through, and the caller filters it out.
		if (topBar == null || topBars != null && topBars.Contains(topBar))
			return topBar;
		NavTopBar registered = GetTopBar(topBar.GetType());
		if (registered != null)
			return registered;
		AddTopBar(topBar);
		return topBar;
	}
	private NavTopBar GetTopBar(Type _type) {
		return topBars?.FirstOrDefault(_type.IsInstanceOfType);
	}
	/// <summary>
	/// Closes the pop-up on top, else goes back to the last stacked screen; with none, the current
	/// screen is told.
	/// </summary>
	public void Back() {
		// Ignored while input is blocked, so Back cannot cut into a running transition.
		if (!IsInputEnabled())
			return;
		_Back();
	}
	public void ShowScreen(Type type) {
		_ShowScreen(GetScreen(type), false);
	}
	public T ShowScreen<T>() where T : NavScreen {
		T screen = GetScreen<T>();
		_ShowScreen(screen, false);
		return screen;
	}
	public T ShowScreenWithPrevious<T>(params NavScreen[] previous) where T : NavScreen {
		// Replaces the back stack; the last argument ends on top, so with (A, B) Back shows B and
		// then A.
		stackedScreens.Clear();
		foreach (NavScreen screen in previous)
			stackedScreens.Push(screen);
		T shown = GetScreen<T>();
		// Shown as if from back, so the screen being left is not pushed over the given ones.
		_ShowScreen(shown, true);
		return shown;
	}
	public T ShowToast<T>() where T : NavToast {
		T toast = (T)GetToast(typeof(T));
		ShowToast(toast);
		return toast;
	}
	public void ShowToast(NavToast toast) {
		// A toast that is already active is not shown twice.
		if (toast != null && !activeToasts.Contains(toast))
			_ShowToast(toast);
	}
	public T ShowPopUp<T>() where T : NavPopUp {
		T popUp = GetPopUp<T>();
		ShowPopUp(popUp);
		return popUp;
	}
	/// <summary>
	/// Shows the pop-up over the current one; while a screen or a pop-up is on its way in or out, it
	/// waits until that is done.
	/// </summary>
	public void ShowPopUp(NavPopUp popUp) {
		// A pop-up already on top, stacked or waiting is not added again.
		if (popUp == null || popUp == currentPopUp || stackedPopUps.Contains(popUp) || waitingPopUps.Contains(popUp))
			return;
		if (IsInTransition())
			waitingPopUps.Push(popUp);
		else
			_ShowPopUp(popUp);
	}
	public void CloseLastPopUp() {
		// One close at a time, and only once the pop-up has finished showing.
		if (currentPopUp != null && closingPopUp == null && currentPopUp.IsShowed())
			_CloseCurrentPopUp();
	}
	public void CloseAllToasts() {
		// Iterates a copy because _CloseToasts removes from the list.
		foreach (NavToast toast in activeToasts.ToArray())
			_CloseToasts(toast);
	}
	public void CloseToast(NavToast toast) {
		if (activeToasts.Contains(toast))
			_CloseToasts(toast);
	}
	public void ForceUnstackAllPopups() {
		// Cleared first so no waiting pop-up is left behind.
		waitingPopUps.Clear();
		// Each call removes the top and raises the next stacked one, so the loop ends when the
		// stack is empty.
		while (currentPopUp != null)
			ForceUnstackPopUp(currentPopUp);
	}
	public void ForceUnstackPopUp<T>() where T : NavPopUp {
		ForceUnstackPopUp(GetPopUp<T>());
	}
	public void ForceUnstackScreen(NavScreen screen) {
		// Rebuilds the stack without the screen and keeps the order of the rest.
		stackedScreens = DeleteMid(stackedScreens, screen);
	}
	public NavScreen ForceUnstackScreen<T>() where T : NavScreen {
		T screen = GetScreen<T>();
		if (screen == null || !stackedScreens.Contains(screen))
			return null;
		ForceUnstackScreen(screen);
		return screen;
	}
	/// <summary>
	/// A pop-up goes first, then a stacked screen; the popped screen is shown from back, so the
	/// current one is not pushed again.
	/// </summary>
	private void _Back() {
		if (currentPopUp != null)
			CloseLastPopUp();
		else if (stackedScreens.Count > 0)
			_ShowScreen(stackedScreens.Pop(), true);
		else if (currentScreen != null)
			currentScreen.NoScreensToShowOnBack();
	}
	private void EnablePanel(NavPanel panel) {
		panel.ToggleCanvas(true);
		panel.ToggleRaycast(true);
		panel.navPanelState = NavPanel.NavPanelState.Showed;
	}
	/// <summary>
	/// Without closing the canvas the panel stays in sight under what is on top of it.
	/// </summary>
	private void DisablePanel(NavPanel panel, bool closeCanvas = false) {
		panel.ToggleRaycast(false);
		if (closeCanvas)
			panel.ToggleCanvas(false);
		// Disabled when the canvas is closed, otherwise HasPopUpOnTop.
		panel.navPanelState = closeCanvas ? NavPanel.NavPanelState.Disabled : NavPanel.NavPanelState.HasPopUpOnTop;
	}
	private bool CanShowScreen(NavScreen screen) {
		return screen != null && screen != currentScreen && wantedScreenToShow == null;
	}
	private bool IsInTransition() {
		// A transition is a screen on its way in, a pop-up closing, or a top pop-up that is not
		// yet showed.
		return wantedScreenToShow != null || closingPopUp != null || currentPopUp != null && !currentPopUp.IsShowed();
	}
	/// <summary>
	/// A screen asked for while another is on its way in is shown after it.
	/// </summary>
	private void _ShowScreen(NavScreen screen, bool fromBack) {
		// A non-null screen asked for mid-show is queued here, so the CanShowScreen test below
		// never sees a screen in progress.
		if (screen != null && wantedScreenToShow != null) {
			_nextScreenToShow = screen;
			return;
		}
		if (!CanShowScreen(screen))
			return;
		fromBackScreen = fromBack;
		wantedScreenToShow = screen;
		screen.screenState = NavScreen.NavScreenlState.WantToShow;
		// The count taken here is given back in the PostShow callback.
		Internal_ToggleUserInput(false);
		// WantToShow is replaced at once by SetUp.
		screen.screenState = NavScreen.NavScreenlState.SetUp;
		screen.ConfigureScreen(_ShowScreen_SetUp_Callback);
	}
	private void _ShowScreen_SetUp_Callback(NavScreen screen, NavTopBar[] _topBars) {
		// A null array counts as empty; prefab bars are swapped for the registered ones and nulls
		// are dropped.
		wantedTopBars = (_topBars ?? new NavTopBar[0]).Select(GetOrAddTopBars).Where(bar => bar != null).ToArray();
		// The in sequence is picked now, against the screen that is still current.
		SetUpSequences(screen);
		if (currentScreen != null) {
			UpdateScreenState(PreHide);
			currentScreen.ConfigurePreHide(_ShowScreen_PreHide_Callback);
		} else {
			// With no current screen, the pre-hide step is skipped.
			_ShowScreen_PreHide_Callback(null);
		}
	}
	private void _ShowScreen_PreHide_Callback(NavScreen closingScreen) {
		if (closingScreen != null)
			closingScreen.ToggleRaycast(false);
		UpdateScreenState(PreShow);
		wantedScreenToShow.screenState = NavScreen.NavScreenlState.PreShow;
		wantedScreenToShow.ConfigurePreShow(_ShowScreen_PreShow_Callback);
	}
	private void _ShowScreen_PreShow_Callback(NavScreen screen) {
		// Forward navigation pushes the screen being left; back navigation does not, because that
		// screen came off the stack.
		if (!fromBackScreen && currentScreen != null)
			stackedScreens.Push(currentScreen);
		previousScreen = currentScreen;
		PreviousScreenType = previousScreen != null ? previousScreen.GetType() : null;
		currentScreen = screen;
		UpdatePreviousScreen(previousScreen != null ? previousScreen.name : NoScreen);
		UpdateCurrentScreen(screen.name);
		UpdateScreenState(Showing);
		// Bars the new screen does not want are closed; bars already active stay, since
		// _ShowTopBar skips them.
		CloseAllTopBarsExcept(wantedTopBars);
		foreach (NavTopBar topBar in wantedTopBars)
			_ShowTopBar(topBar);
		// The new screen is in sight but takes no raycasts until PostShow.
		ForceShowScreen(screen);
		if (previousScreen != null) {
			NavScreen closingScreen = previousScreen;
			AimSequence outSequence = closingScreen.GetOutSequence(screen);
			if (outSequence != null)
				outSequence.Play().OnComplete(() => CloseScreen(closingScreen, true));
			else
				CloseScreen(closingScreen, true);
		}
		AimSequence sequence = inSequenceToPlay;
		// Cleared before playing so the next show picks its own sequence.
		inSequenceToPlay = null;
		if (sequence != null)
			sequence.Play().OnComplete(() => screen.ConfigurePostShow(_ShowScreen_PostShow_Callback));
		else
			screen.ConfigurePostShow(_ShowScreen_PostShow_Callback);
	}
	/// <summary>
	/// In sight but not yet taking input.
	/// </summary>
	private void ForceShowScreen(NavScreen screen) {
		screen.ToggleCanvas(true);
		screen.ToggleRaycast(false);
	}
	private void ForceHideScreen(NavScreen screen) {
		screen.screenState = NavScreen.NavScreenlState.Disabled;
		DisablePanel(screen, true);
	}
	private void _ShowScreen_PostShow_Callback(NavScreen screen) {
		screen.screenState = NavScreen.NavScreenlState.Enabled;
		// A pop-up that opened during the show keeps the screen under it without input.
		if (currentPopUp != null)
			DisablePanel(screen);
		else
			EnablePanel(screen);
		wantedScreenToShow = null;
		Internal_ToggleUserInput(true);
		ScreenShowed?.Invoke(screen);
		NavScreen next = _nextScreenToShow;
		_nextScreenToShow = null;
		// A queued screen goes before waiting pop-ups and is shown as forward navigation.
		if (next != null)
			_ShowScreen(next, false);
		else
			ShowWaitingPopUp();
	}
	private void ShowWaitingPopUp() {
		if (waitingPopUps.Count > 0 && !IsInTransition())
			_ShowPopUp(waitingPopUps.Pop());
	}
	private void _ShowPopUp(NavPopUp popUp) {
		Internal_ToggleUserInput(false);
		if (currentPopUp != null) {
			previousPopUp = currentPopUp;
			// The old top is pushed and keeps its canvas, but loses input.
			stackedPopUps.Push(currentPopUp);
			DisablePanel(currentPopUp);
		} else if (currentScreen != null) {
			DisablePanel(currentScreen);
		}
		currentPopUp = popUp;
		// Stays Disabled until EnablePanel marks it Showed in the PostShow callback.
		popUp.navPanelState = NavPanel.NavPanelState.Disabled;
		// Drawn above its siblings.
		popUp.transform.SetAsLastSibling();
		popUp.SetUp(_ShowPopUp_SetUp_Callback);
	}
	private void _ShowPopUp_SetUp_Callback(NavPopUp popUp) {
		popUp.ToggleCanvas(true);
		// In sight but without input until PostShow.
		popUp.ToggleRaycast(false);
		popUp.PreShow(_ShowPopUp_PreShow_Callback);
	}
	private void _ShowPopUp_PreShow_Callback(NavPopUp popUp) {
		StartCoroutine(_ShowPopUp_PostShow(popUp));
	}
	/// <summary>
	/// The in sequence starts a frame after the pop-up is in sight.
	/// </summary>
	private IEnumerator _ShowPopUp_PostShow(NavPopUp popUp) {
		yield return null;
		popUp.PostShow(_ShowPopUp_PostShow_Callback);
	}
	private void _ShowPopUp_PostShow_Callback(NavPopUp popUp) {
		// A pop-up force-unstacked meanwhile is no longer current; ForceUnstackPopUp has already
		// given back its input count.
		if (popUp != currentPopUp)
			return;
		EnablePanel(popUp);
		Internal_ToggleUserInput(true);
		PopUpShowed?.Invoke(popUp);
		ShowWaitingPopUp();
	}
	private void _ShowTopBar(NavTopBar _tobBar) {
		if (activeTopBars.Contains(_tobBar))
			return;
		// Added before the next frame, so a close in between stops the PostShow coroutine.
		activeTopBars.Add(_tobBar);
		_tobBar.ConfigurePreShow();
		EnablePanel(_tobBar);
		StartCoroutine(_ShowTobBar_PostShow(_tobBar));
	}
	private IEnumerator _ShowTobBar_PostShow(NavTopBar _tobBar) {
		yield return null;
		if (!activeTopBars.Contains(_tobBar))
			yield break;
		_tobBar.ConfigurePostShow();
		TobBarShowed?.Invoke(_tobBar);
	}
	private void _ShowToast(NavToast _toast) {
		activeToasts.Add(_toast);
		_toast.transform.SetAsLastSibling();
		_toast.PreShow();
		EnablePanel(_toast);
		StartCoroutine(_ShowToast_PostShow(_toast));
	}
	private IEnumerator _ShowToast_PostShow(NavToast _toast) {
		yield return null;
		// A toast closed before the next frame gets no PostShow.
		if (!activeToasts.Contains(_toast))
			yield break;
		_toast.PostShow();
		ToastShowed?.Invoke(_toast);
	}
	private void _CloseCurrentPopUp() {
		// Marks the close in progress; this blocks another close and counts as a transition.
		closingPopUp = currentPopUp;
		Internal_ToggleUserInput(false);
		closingPopUp.ToggleRaycast(false);
		closingPopUp.PreHide(_CloseCurrentPopUp_PreHide_Callback);
	}
	private void _CloseCurrentPopUp_PreHide_Callback(NavPopUp popUp) {
		popUp.PostHide(_CloseCurrentPopUp_PostHide_Callback);
	}
	/// <summary>
	/// The pop-up under it, else the screen, takes input again; then a waiting pop-up may show.
	/// </summary>
	private void _CloseCurrentPopUp_PostHide_Callback(NavPopUp popUp) {
		// Ignored if ForceUnstackPopUp already cleared closingPopUp.
		if (popUp != closingPopUp)
			return;
		DisablePanel(popUp, true);
		closingPopUp = null;
		previousPopUp = popUp;
		// The next layer takes input before the count is given back and before listeners run.
		RaiseNextPopUp();
		Internal_ToggleUserInput(true);
		PopUpHidden?.Invoke(popUp);
		// Runs after PopUpHidden, then a waiting pop-up may take the top.
		popUp.OnCloseCallback?.Invoke();
		ShowWaitingPopUp();
	}
	private void _CloseTopBar(NavTopBar _tobBar) {
		activeTopBars.Remove(_tobBar);
		_tobBar.ConfigurePreHide();
		DisablePanel(_tobBar, true);
		TobBarHidden?.Invoke(_tobBar);
	}
	private void _CloseToasts(NavToast _toast) {
		activeToasts.Remove(_toast);
		_toast.PreHide();
		DisablePanel(_toast, true);
		ToastHidden?.Invoke(_toast);
	}
	/// <summary>
	/// A screen that is shown again before its out sequence ends stays in sight.
	/// </summary>
	private void CloseScreen(NavScreen screen, bool disableCanvas) {
		if (screen == currentScreen || screen == wantedScreenToShow)
			return;
		if (disableCanvas)
			ForceHideScreen(screen);
		else
			DisablePanel(screen);
		ScreenHidden?.Invoke(screen);
	}
	private void CloseAllTopBarsExcept(in NavTopBar[] _topBars) {
		foreach (NavTopBar topBar in activeTopBars.ToArray())
			if (Array.IndexOf(_topBars, topBar) < 0)
				_CloseTopBar(topBar);
	}
	private void SetUpSequences(NavScreen screenToShow) {
		inSequenceToPlay = screenToShow.GetInSequence(currentScreen);
	}
	private AimSequence inSequenceToPlay;
	/// <summary>
	/// Transitions block input one each; each end gives it back a frame later.
	/// </summary>
	private void Internal_ToggleUserInput(bool toggle) {
		// Taking input happens at once, giving it back a frame later; a close that ends in frame
		// 10 moves the count from 1 to 0 in frame 11.
		if (toggle) {
			StartCoroutine(RefreshInput());
		} else {
			internal_userInputEnabled++;
			CheckUserInput();
		}
	}
	private float userInputBlockTimer;
	public void ToggleUserInput(bool toggle) {
		userInputEnabled = toggle;
		CheckUserInput();
	}
	private void CheckUserInput() {
		if (canvasGroup != null)
			canvasGroup.interactable = IsInputEnabled();
	}
	public void ResetInput() {
		userInputEnabled = true;
		internal_userInputEnabled = 0;
		CheckUserInput();
	}
	private IEnumerator RefreshInput() {
		yield return null;
		// Clamped so a ResetInput during a transition does not let a pending coroutine push the
		// count below zero.
		internal_userInputEnabled = Mathf.Max(0, internal_userInputEnabled - 1);
		CheckUserInput();
	}
	public void ToggleCanvas(bool toggle) {
		if (canvas != null)
			canvas.enabled = toggle;
	}
	private T[] AddtoArray<T>(T[] Org, T New_Value) {
		T[] result = new T[(Org != null ? Org.Length : 0) + 1];
		Org?.CopyTo(result, 0);
		result[result.Length - 1] = New_Value;
		return result;
	}
	/// <summary>
	/// A Stack enumerates top first; Reverse makes the constructor push the bottom first, so top C,
	/// B, A without B becomes top C, A. Every equal element is removed.
	/// </summary>
	private static Stack<T> DeleteMid<T>(Stack<T> stack, T element) where T : NavPanel => new Stack<T>(stack.Where(item => item != element).Reverse());
	/// <summary>
	/// Takes the pop-up out at once, without its sequences.
	/// </summary>
	private void ForceUnstackPopUp(NavPopUp popUp) {
		// Does nothing if the pop-up is neither on top, nor stacked, nor waiting.
		if (popUp == null || popUp != currentPopUp && !stackedPopUps.Contains(popUp) && !waitingPopUps.Contains(popUp))
			return;
		// A pop-up cut off mid-show or mid-close never reaches the callback that gives back input,
		// so the count is given back here.
		if (popUp == closingPopUp || popUp == currentPopUp && !popUp.IsShowed())
			Internal_ToggleUserInput(true);
		waitingPopUps = DeleteMid(waitingPopUps, popUp);
		stackedPopUps = DeleteMid(stackedPopUps, popUp);
		if (popUp == closingPopUp)
			closingPopUp = null;
		// Only the top pop-up raises the next one; a stacked or waiting pop-up is just removed.
		if (popUp == currentPopUp)
			RaiseNextPopUp();
		DisablePanel(popUp, true);
		PopUpHidden?.Invoke(popUp);
	}
	/// <summary>
	/// The pop-up under the one on top, else the screen, takes its place and takes input.
	/// </summary>
	private void RaiseNextPopUp() {
		// While a screen is coming in, the screen is left alone, and its PostShow callback enables
		// it.
		currentPopUp = stackedPopUps.Count > 0 ? stackedPopUps.Pop() : null;
		if (currentPopUp != null)
			EnablePanel(currentPopUp);
		else if (currentScreen != null && wantedScreenToShow == null)
			EnablePanel(currentScreen);
	}
}
