/*
 * The banner positions have explicit values, TOP as 1 and BOTTOM as 2, so the default value 0
 * matches neither member.
 */
using UnityEngine;

public enum IronSourceBannerPosition
{
	TOP = 1,
	BOTTOM = 2	
}
