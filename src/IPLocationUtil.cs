/*
 * Declares fields and static events for an IP-based country lookup over several URLs. Request and
 * ParseIPJson have empty bodies, and CheckUrl returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IPLocationUtil : MonoBehaviour
{
	[HideInInspector]
	public string userCountry;
	private string[] urls;
	private Dictionary<string, object> data;
	private int urlIndex;
	public static Action<string> OnIPLocated;
	public static Action OnIPLocationFailed;
	private IEnumerator CheckUrlCoroutine;
	public void Request()
	{
	}
	private IEnumerator CheckUrl(string url)
	{
		return null;
	}
	private void ParseIPJson(string json)
	{
	}
}
