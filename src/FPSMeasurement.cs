/*
 * Takes the frame rate from each frame and keeps it in two ring buffers of 100 and 15 samples,
 * raising a static event with a buffer's average each time that buffer wraps. While measuring is
 * on, it also keeps a running mean since the last toggle and reports it alongside every fast
 * sample.
 */
using System;
using UnityEngine;

public class FPSMeasurement : MonoBehaviour
{
	public static FPSMeasurement instance;
	public static Action<float> OnFPSSample;
	public static Action<float> OnFPSSample_fast;
	public static Action<float> OnFPSMeasuredSample;
	private bool measuringFPS;
	private float fpsSUM;
	private float fpsCount;
	private int totalFrameCount;
	private float[] frameBuffer;
	private const int bufferSize = 100;
	private int frameCount;
	private float[] frameBuffer_fast;
	private const int bufferSize_fast = 15;
	private int frameCount_fast;
	private void Awake()
	{
		instance = this;
		frameBuffer = new float[bufferSize];
		frameBuffer_fast = new float[bufferSize_fast];
	}
	/// <summary>
	/// Records this frame's rate; each window raises its average when it is full, and the measured average
	/// goes with the fast one.
	/// </summary>
	private void Update()
	{
		// Unscaled time keeps the figure independent of Time.timeScale.
		float fps = 1f / Time.unscaledDeltaTime;
		totalFrameCount++;
		if (measuringFPS)
		{
			fpsSUM += fps;
			fpsCount++;
		}
		frameBuffer[frameCount] = fps;
		frameCount = (frameCount + 1) % bufferSize;
		// frameCount wraps to 0 after every 100th frame, so frames 1 to 100 fill the buffer and
		// the 100th raises OnFPSSample.
		if (frameCount == 0)
		{
			OnFPSSample?.Invoke(Average(frameBuffer));
		}
		frameBuffer_fast[frameCount_fast] = fps;
		frameCount_fast = (frameCount_fast + 1) % bufferSize_fast;
		if (frameCount_fast == 0)
		{
			OnFPSSample_fast?.Invoke(Average(frameBuffer_fast));
			if (measuringFPS)
			{
				// fpsCount is at least 1 here, because measuring was on when this frame was
				// counted.
				OnFPSMeasuredSample?.Invoke(fpsSUM / fpsCount);
			}
		}
	}
	private static float Average(float[] buffer)
	{
		float sum = 0f;
		foreach (float fps in buffer)
		{
			sum += fps;
		}
		// Divides by the full length, which is correct because this is called only when a buffer
		// has just filled.
		return sum / buffer.Length;
	}
	public void ResetStats()
	{
		fpsSUM = 0f;
		fpsCount = 0f;
	}
	public void AverageClick()
	{
		measuringFPS = !measuringFPS;
		// Every toggle, on or off, restarts the running mean.
		ResetStats();
	}
}
