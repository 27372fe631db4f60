/*
 * A Unity log handler whose two callbacks have empty bodies, so any exception or message routed to
 * it is dropped.
 */
using System;
using Google.Android.PerformanceTuner;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CustomLogger : ILogHandler
{
	public void LogException(Exception exception, UnityEngine.Object context)
	{
	}
	public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
	{
	}
}
