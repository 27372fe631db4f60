/*
 * Shows a memory diagnostics panel in place of its opening button and refreshes the readings at a
 * set interval while the panel is open. Device totals are read once in Start, and each Refresh
 * sends current figures and percentages to the UI.
 */
using UnityEngine;
public class DebugMemory : MonoBehaviour
{
	public UI_DebugMemory ui;
	public GameObject mainButton;
	public float refreshInverval;
	private bool showingPanel;
	private float etLastRefresh;
	private long totalMem;
	private long lowMemThreshold;
	private void Awake()
	{
		// Subscribing in Awake lets the close button hide the panel, bring back the main button
		// and stop refreshing.
		ui.OnPressedClose += ClosePanel;
	}
	private void Start()
	{
		totalMem = AndroidMemoryManagerAPI.GetTotalMemory();
		lowMemThreshold = AndroidMemoryManagerAPI.GetLowMemoryThreshold();
	}
	public void Pressed_ShowMemoryDiag()
	{
		showingPanel = true;
		ui.ShowPanel();
		mainButton.SetActive(false);
		// Filling the panel at once avoids waiting a full interval.
		Refresh();
	}
	private void Update()
	{
		// With unscaled time, refreshes continue while timeScale is slowed or zero. For example,
		// with an interval of 1 and a last refresh at 5, the next refresh comes at 6.
		if (showingPanel && Time.unscaledTime - etLastRefresh >= refreshInverval)
		{
			Refresh();
		}
	}
	private void ClosePanel()
	{
		showingPanel = false;
		ui.HidePanel();
		mainButton.SetActive(true);
	}
	/// <summary>
	/// Device shares are of the device's memory; the allocated share is of what the game has reserved.
	/// </summary>
	private void Refresh()
	{
		etLastRefresh = Time.unscaledTime;
		long available = AndroidMemoryManagerAPI.GetAvailableMemory();
		int reserved = PerformanceManager.GetReservedMemory();
		int allocated = PerformanceManager.GetAllocatedMemory();
		ui.SetAvailableMemory((int)available, available * 100f / totalMem, AndroidMemoryManagerAPI.GetLowMemory());
		ui.SetReservedMemory(reserved, reserved * 100f / totalMem);
		ui.SetAllocatedMemory(allocated, (reserved - allocated) * 100f / reserved);
		ui.SetDeviceMemory(PerformanceManager.GetSystemMemoryBlock());
		ui.SetLowMemoryThreshold((int)lowMemThreshold, lowMemThreshold * 100f / totalMem);
	}
}
