/*
 * Shows frame-rate figures from FPSMeasurement's static events in text labels, and turns average
 * measuring on and off from a button.
 */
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
		// The events are static and outlive this component, so the handlers are removed again in
		// OnDisable.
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
		lbCurrentFPS.text = PerformanceProfileDebug.TwoDigits(average);
	}
	private void DrawFPSMeasuredAverage(float measuredAverage)
	{
		lbAverageFPS.text = PerformanceProfileDebug.TwoDigits(measuredAverage);
	}
	/// <summary>
	/// Starts or stops measuring the average from now on.
	/// </summary>
	public void AverageClick()
	{
		fpsMeasurement.AverageClick();
		// Both this flag and FPSMeasurement's flag start false, so the button label matches the
		// measuring state only while every toggle goes through this method.
		measuringFPS = !measuringFPS;
		lbAverageButton.text = measuringFPS ? "Stop" : "Average";
	}
}
