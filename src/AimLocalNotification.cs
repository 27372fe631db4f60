/*
 * Static notification calls with empty bodies, so setting up, cancelling or hiding notifications,
 * by id or all at once, has no effect.
 */
using UnityEngine;

public static class AimLocalNotification
{
	public static void Init()
	{
	}
	public static void SetupNotification(int id, string title, string body, string smallIcon, string largeIcon, int delay)
	{
	}
	public static void SetupExpandableNotification(int id, string title, string body, string smallIcon, string largeIcon, int delay)
	{
	}
	public static void CancelNotification(int id)
	{
	}
	public static void CancelAllNotifications()
	{
	}
	public static void HideAllNotifications()
	{
	}
}
