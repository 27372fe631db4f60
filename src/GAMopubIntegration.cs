/*
 * A static entry point that accepts a callback taking a string.
 */
using UnityEngine;

public class GAMopubIntegration
{
	public static void ListenForImpressions(System.Action<string> callback)
	{
	}
}
