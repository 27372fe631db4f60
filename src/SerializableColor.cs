/*
 * Holds a Unity Color as four public floats so it can be serialized. SerializeColor copies the
 * channels in and GetColor builds a new Color from them.
 */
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
		// Creates one shared all-zero instance on first use and returns it on every later call.
		return _DefaultValue ?? (_DefaultValue = new SerializableColor());
	}

	public void SerializeColor(Color color)
	{
		R = color.r;
		G = color.g;
		B = color.b;
		A = color.a;
	}

	public Color GetColor()
	{
		return new Color(R, G, B, A);
	}
}
