using UnityEngine;
public class DebugMemory : MonoBehaviour
{
	public UI_DebugMemory ui;
	public GameObject mainButton;
	/// <summary>
	/// Set in the Inspector; Unity serializes public fields, so the scene value overrides this
	/// default.
	/// </summary>
	public float refreshInverval;
	private bool showingPanel;
	private float etLastRefresh;
	private long totalMem;
	private long lowMemThreshold;
	private void Awake()
	{
		
	}
	private void Start()
	{
		
	}
	/// <summary>
	/// Public so a Unity UI button's OnClick event can call it from the Inspector.
	/// </summary>
	public void Pressed_ShowMemoryDiag()
	{
		
	}
	private void Update()
	{
		
	}
	private void ClosePanel()
	{
		
	}
	private void Refresh()
	{
		
	}
}
