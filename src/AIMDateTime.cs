/*
 * Keeps a date as a serializable string, parsing it on read and returning the current time when
 * the string is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class AIMDateTime
{
	private DateTime dateTime;
	public string dateTimeString;

	public DateTime GetDateTime()
	{
		if (String.IsNullOrEmpty(dateTimeString))
			return DateTime.Now;

		dateTime = DateTime.Parse(dateTimeString);

		return dateTime;
	}

	public void SetDateTime(DateTime lastDateTime)
	{
		dateTimeString = lastDateTime.ToString();
	}
}
