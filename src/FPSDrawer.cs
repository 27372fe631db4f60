using System.Linq;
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
		fpsMeasurement = FindObjectOfType<FPSMeasurement>();
		stringsFrom00To99 = Enumerable.Range(0, 100).Select(i => i.ToString("00")).ToArray();
		FPSMeasurement.OnFPSSample_fast += DrawFPSAverage;
		FPSMeasurement.OnFPSMeasuredSample += DrawFPSMeasuredAverage;
	}
	private void OnDisable()
	{
		FPSMeasurement.OnFPSSample_fast -= DrawFPSAverage;
		FPSMeasurement.OnFPSMeasuredSample -= DrawFPSMeasuredAverage;
	}
	private void DrawFPSAverage(float average)
	{
		lbCurrentFPS.text = stringsFrom00To99[Mathf.Clamp(Mathf.RoundToInt(average), 0, 99)];
	}
	private void DrawFPSMeasuredAverage(float measuredAverage)
	{
		lbAverageFPS.text = stringsFrom00To99[Mathf.Clamp(Mathf.RoundToInt(measuredAverage), 0, 99)];
	}
	/// <summary>
	/// Starts or stops measuring the average from now on.
	/// </summary>
	public void AverageClick()
	{
		fpsMeasurement.AverageClick();
		measuringFPS = !measuringFPS;
		lbAverageButton.text = measuringFPS ? "Stop" : "Average";
	}
}
