using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UINavigationManager : WELDALOR.SceneSingleton<UINavigationManager> {
	[SerializeField] private NavScreen[] screens;
	[SerializeField] private NavPopUp[] popUps;
	[SerializeField] private NavToast[] toasts;
	[SerializeField] private NavTopBar[] topBars;
	[SerializeField] public bool userInputEnabled;
	/// <summary>
	/// Kept separately from the public userInputEnabled flag above.
	/// </summary>
	[SerializeField] private int internal_userInputEnabled;
	[SerializeField] private bool fromBackScreen;
	/// <summary>
	/// The attribute targets the backing field, so Unity serializes the value while only this class
	/// can set it.
	/// </summary>
	[field: SerializeField]public NavScreen wantedScreenToShow { get; private set; }
	[SerializeField] private NavScreen _nextScreenToShow;
	[SerializeField] private NavTopBar[] wantedTopBars;
	[SerializeField] private NavScreen previousScreen;
	public Type PreviousScreenType { get; }
	[SerializeField] private NavScreen currentScreen;
	/// <summary>
	/// Unity's serializer does not handle Stack&lt;T&gt;, so this history is not saved or shown in
	/// the Inspector despite the attribute, and it must be built at runtime.
	/// </summary>
	[SerializeField] private Stack<NavScreen> stackedScreens;
	[SerializeField] private NavPopUp closingPopUp;
	[SerializeField] private NavPopUp currentPopUp;
	[SerializeField] private NavPopUp previousPopUp;
	private Stack<NavPopUp> waitingPopUps;
	private Stack<NavPopUp> stackedPopUps;
	[SerializeField] private List<NavTopBar> activeTopBars;
	[SerializeField] private List<NavToast> activeToasts;
	private Canvas canvas;
	private CanvasGroup canvasGroup;
	private Camera canvasCamera;
	private Transform safeArea;
	/// <summary>
	/// Declared as an event, so outside code can only subscribe or unsubscribe, and only this class
	/// can raise it.
	/// </summary>
	public static event Action Started;
	/// <summary>
	/// Unlike Started, these are plain public static delegates: any caller can overwrite the whole
	/// list with "=" or invoke them. Being static, subscribers stay referenced after their objects
	/// are destroyed unless they unsubscribe.
	/// </summary>
	public static Action<NavScreen> ScreenShowed;
	public static Action<NavScreen> ScreenHidden;
	public static Action<NavPopUp> PopUpShowed;
	public static Action<NavPopUp> PopUpHidden;
	public static Action<NavTopBar> TobBarShowed;
	public static Action<NavTopBar> TobBarHidden;
	public static Action<NavToast> ToastShowed;
	public static Action<NavToast> ToastHidden;
	/// <summary>
	/// Static, so the crash-report values outlive any single manager instance and survive scene
	/// reloads.
	/// </summary>
	private static Dictionary<string, string> BugsnagReport;
	/// <summary>
	/// The first three constants are keys in the crash-report dictionary; the next three are values
	/// for the "Screen state" key.
	/// </summary>
	private const string ScreenState = "Screen state";
	private const string CurrentScreen = "Current screen";
	private const string PreviousScreen = "Previous screen";
	private const string PreShow = "Preparing for show";
	private const string Showing = "Showing";
	private const string PreHide = "Preparing for Hide";
	/// <summary>
	/// Value written when there is no current or previous screen.
	/// </summary>
	private const string NoScreen = "None";
	public string Name() {
		return null;
	}
	public Dictionary<string, string> ReportLink() {
		return null;
	}
	private static void UpdateCurrentScreen(string screen) {
	}
	private static void UpdatePreviousScreen(string screen) {
	}
	private static void UpdateScreenState(string state) {
	}
	protected override void Awake() {
	}
	private void OnDisable() {
	}
	private void Start() {
	}
	private void Update() {
	}
	public void AddScreen(NavScreen screen) {
	}
	public void AddPopUp(NavPopUp popUp) {
	}
	public void AddToast(NavToast toast) {
	}
	public void AddTopBar(NavTopBar topBar) {
	}
	public bool IsInputEnabled() {
		bool result = default(bool);
		return result;
	}
	public T GetScreen<T>() where T : NavScreen => null;
	public T GetPopUp<T>() where T : NavPopUp => null;
	public T GetTopBar<T>() where T : NavTopBar => null;
	public Canvas GetCanvas() {
		return null;
	}
	public Transform GetCanvasRoot() {
		return null;
	}
	public NavScreen GetCurrentScreen() {
		return null;
	}
	public Camera GetCanvasCamera() {
		return null;
	}
	public NavScreen GetPreviousScreen() {
		return null;
	}
	private NavScreen GetScreen(Type _type) {
		return null;
	}
	private NavPopUp GetPopUp(Type _type) {
		return null;
	}
	private NavToast GetToast(Type _type) {
		return null;
	}
	private NavTopBar GetOrAddTopBars(NavTopBar topBar) {
		return null;
	}
	private NavTopBar GetTopBar(Type _type) {
		return null;
	}
	public void Back() {
	}
	public void ShowScreen(Type type) {
	}
	public T ShowScreen<T>() where T : NavScreen => null;
	/// <summary>
	/// With no arguments, "previous" is an empty array, not null.
	/// </summary>
	public T ShowScreenWithPrevious<T>(params NavScreen[] previous) where T : NavScreen => null;
	public T ShowToast<T>() where T : NavToast => null;
	public void ShowToast(NavToast toast) {
	}
	public T ShowPopUp<T>() where T : NavPopUp => null;
	public void ShowPopUp(NavPopUp popUp) {
	}
	public void CloseLastPopUp() {
	}
	public void CloseAllToasts() {
	}
	public void CloseToast(NavToast toast) {
	}
	public void ForceUnstackAllPopups() {
	}
	public void ForceUnstackPopUp<T>() where T : NavPopUp {
	}
	public void ForceUnstackScreen(NavScreen screen) {
	}
	/// <summary>
	/// Generic overload returns the screen it removed; the overload taking an instance returns
	/// nothing.
	/// </summary>
	public NavScreen ForceUnstackScreen<T>() where T : NavScreen => null;
	private void _Back() {
	}
	private void EnablePanel(NavPanel panel) {
	}
	private void DisablePanel(NavPanel panel, bool closeCanvas = false) {
	}
	private bool CanShowScreen(NavScreen screen) {
		bool result = default(bool);
		return result;
	}
	private void _ShowScreen(NavScreen screen, bool fromBack) {
	}
	private void _ShowScreen_SetUp_Callback(NavScreen screen, NavTopBar[] _topBars) {
	}
	private void _ShowScreen_PreHide_Callback(NavScreen closingScreen) {
	}
	private void _ShowScreen_PreShow_Callback(NavScreen screen) {
	}
	private void ForceShowScreen(NavScreen screen) {
	}
	private void ForceHideScreen(NavScreen screen) {
	}
	private void _ShowScreen_PostShow_Callback(NavScreen screen) {
	}
	private void ShowWaitingPopUp() {
	}
	private void _ShowPopUp(NavPopUp popUp) {
	}
	private void _ShowPopUp_SetUp_Callback(NavPopUp popUp) {
	}
	private void _ShowPopUp_PreShow_Callback(NavPopUp popUp) {
	}
	private IEnumerator _ShowPopUp_PostShow(NavPopUp popUp) {
		return null;
	}
	private void _ShowPopUp_PostShow_Callback(NavPopUp popUp) {
	}
	private void _ShowTopBar(NavTopBar _tobBar) {
	}
	private IEnumerator _ShowTobBar_PostShow(NavTopBar _tobBar) {
		return null;
	}
	private void _ShowToast(NavToast _toast) {
	}
	private IEnumerator _ShowToast_PostShow(NavToast _toast) {
		return null;
	}
	private void _CloseCurrentPopUp() {
	}
	private void _CloseCurrentPopUp_PreHide_Callback(NavPopUp popUp) {
	}
	private void _CloseCurrentPopUp_PostHide_Callback(NavPopUp popUp) {
	}
	private void _CloseTopBar(NavTopBar _tobBar) {
	}
	private void _CloseToasts(NavToast _toast) {
	}
	private void CloseScreen(NavScreen screen, bool disableCanvas) {
	}
	/// <summary>
	/// "in" only stops the parameter from being reassigned; the array's elements can still be
	/// changed.
	/// </summary>
	private void CloseAllTopBarsExcept(in NavTopBar[] _topBars) {
	}
	private void SetUpSequences(NavScreen screenToShow) {
	}
	private AimSequence inSequenceToPlay;
	private void Internal_ToggleUserInput(bool toggle) {
	}
	private float userInputBlockTimer;
	/// <summary>
	/// Public entry point for blocking and unblocking input; Internal_ToggleUserInput is the
	/// private variant.
	/// </summary>
	public void ToggleUserInput(bool toggle) {
	}
	private void CheckUserInput() {
	}
	/// <summary>
	/// Public reset for the input-blocking state.
	/// </summary>
	public void ResetInput() {
	}
	private IEnumerator RefreshInput() {
		return null;
	}
	public void ToggleCanvas(bool toggle) {
	}
	/// <summary>
	/// Arrays have a fixed length, so adding an element returns a new array and the caller must
	/// assign it back.
	/// </summary>
	private T[] AddtoArray<T>(T[] Org, T New_Value) {
		return null;
	}
	/// <summary>
	/// Stack&lt;T&gt; has no removal from the middle. Returns a stack rather than modifying the one
	/// passed in, so callers must store the result.
	/// </summary>
	private static Stack<T> DeleteMid<T>(Stack<T> stack, T element) where T : NavPanel => null;
	private void ForceUnstackPopUp(NavPopUp popUp) {
	}
}
