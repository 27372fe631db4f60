using UnityEngine;
using UnityEngine.UI;

public class FPSDrawer : MonoBehaviour
{
	public Text lbCurrentFPS;
	public Text lbAverageFPS;
	public Text lbAverageButton;
	private FPSMeasurement fpsMeasurement;
	private bool measuringFPS;
	private static string[] stringsFrom00To99;
	private void Start()
	{
	}
	private void OnDisable()
	{
	}
	private void DrawFPSAverage(float average)
	{
	}
	private void DrawFPSMeasuredAverage(float measuredAverage)
	{
	}
	public void AverageClick()
	{
	}
}
