using System;
using UnityEngine;

public class FPSMeasurement : MonoBehaviour
{
	public static FPSMeasurement instance;
	/// <summary>
	/// OnFPSSample uses the 100-frame window, OnFPSSample_fast the 15-frame window.
	/// </summary>
	public static Action<float> OnFPSSample;
	public static Action<float> OnFPSSample_fast;
	public static Action<float> OnFPSMeasuredSample;
	private bool measuringFPS;
	private float fpsSUM;
	private float fpsCount;
	private int totalFrameCount;
	private float[] frameBuffer;
	/// <summary>
	/// Slow window: averages are taken over the last 100 frames.
	/// </summary>
	private const int bufferSize = 100;
	private int frameCount;
	private float[] frameBuffer_fast;
	/// <summary>
	/// Fast window of 15 frames, so the fast sample follows changes in frame time sooner than the
	/// 100-frame one.
	/// </summary>
	private const int bufferSize_fast = 15;
	private int frameCount_fast;
	private void Awake()
	{
	}
	private void Update()
	{
	}
	public void ResetStats()
	{
	}
	public void AverageClick()
	{
	}
}
