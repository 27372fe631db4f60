using System;
using Firebase.Crashlytics;

public struct CrashData
{
	public string reason;
	public string stackTrace;
}

/// <summary>
/// Hands the game's caught errors to Crashlytics as non-fatal reports.
/// </summary>
public static class CrashReportingManager
{
	public static void Log(Exception e)
	{
		Crashlytics.LogException(e);
	}

	public static void Log(CrashData crashData)
	{
		Crashlytics.Log(crashData.reason + "\n" + crashData.stackTrace);
	}
}
