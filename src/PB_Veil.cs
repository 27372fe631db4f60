using System;
using UnityEngine;

/// <summary>
/// Unity adds a Renderer if missing, so one is always present; ExecuteInEditMode also runs this
/// outside play mode.
/// </summary>
[RequireComponent(typeof(Renderer))]
[ExecuteInEditMode]
public class PB_Veil : MonoBehaviour
{
    public Veil_Position veilPosition;

    [Range(-180f, 180f)]
    public float Angle;

    [Range(-10f, 10f)]
    public float OffsetL;

    [Range(-10f, 10f)]
    public float OffsetR;

    public Color ColorF;

    public Color ColorB;

    /// <summary>
    /// Range limits only the inspector slider; values set from code are not clamped.
    /// </summary>
    [Range(0f, 1f)]
    public float Transparency;

    private MaterialPropertyBlock _Properties;

    private Renderer _Renderer;

    private static string _Angle;

    private static string _OffsetL;

    private static string _OffsetR;

    private static string _ColorF;

    private static string _ColorB;
}
