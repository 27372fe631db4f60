using System;
using UnityEngine;

[Serializable]
public class SerializableColor
{
	public float R;

	public float G;

	public float B;

	public float A;

	private static SerializableColor _DefaultValue;

	public static SerializableColor DefaultValue()
	{
		return null;
	}

	public void SerializeColor(Color color)
	{
	}

	public Color GetColor()
	{
		return default(Color);
	}
}
