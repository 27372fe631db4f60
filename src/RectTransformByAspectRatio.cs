using UnityEngine;
using System;

/// <summary>
/// Structure for Independent Scaling in Canvas 
/// </summary>
[Serializable]
public class RectTransformByAspectRatio
{
	/// <summary>
	/// The aspect ratio that selects which stored layout applies.
	/// </summary>
	public float aspect;
	public Vector2Serializable anchoredPosition;
	public Vector2Serializable anchorMax;
	public Vector2Serializable anchorMin;
	public Vector2Serializable sizeDelta;
	public Vector2Serializable pivot;
	public int layerRect;
}
