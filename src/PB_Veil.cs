/*
 * Drives a veil shader on this object's Renderer by writing the Inspector values into a
 * MaterialPropertyBlock, so the shared material is not modified. OnEnable caches the Renderer and
 * creates the block, and Update then writes the angle, the two offsets and both colours every
 * frame, in the editor too. FadeTo animates Transparency over time, and the next Update turns it
 * into colour alpha.
 */
using System;
using DG.Tweening;
using UnityEngine;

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

    [Range(0f, 1f)]
    public float Transparency;

    private MaterialPropertyBlock _Properties;

    private Renderer _Renderer;

    private static string _Angle = "_Angle";

    private static string _OffsetL = "_OffsetL";

    private static string _OffsetR = "_OffsetR";

    private static string _ColorF = "_ColorF";

    private static string _ColorB = "_ColorB";

    private void OnEnable()
    {
        _Renderer = GetComponent<Renderer>();
        _Properties = new MaterialPropertyBlock();
    }

    /// <summary>
    /// Pushes the values to the renderer; Transparency fades the colours out (1 is invisible).
    /// </summary>
    private void Update()
    {
        // Only alpha is scaled, so each colour keeps its RGB; with Transparency 0.25 and a colour
        // alpha of 0.8, the result is 0.8 × 0.75 = 0.6.
        Color visibility = new Color(1f, 1f, 1f, 1f - Transparency);
        _Renderer.GetPropertyBlock(_Properties);
        _Properties.SetFloat(_Angle, Angle);
        _Properties.SetFloat(_OffsetL, OffsetL);
        _Properties.SetFloat(_OffsetR, OffsetR);
        _Properties.SetColor(_ColorF, ColorF * visibility);
        _Properties.SetColor(_ColorB, ColorB * visibility);
        _Renderer.SetPropertyBlock(_Properties);
    }

    public void FadeTo(float transparency, float time, Action onCompletion)
    {
        // The tween only changes the Transparency field, and Update applies each new value on the
        // following frame.
        DOTween.To(() => Transparency, value => Transparency = value, transparency, time).OnComplete(() => onCompletion?.Invoke());
    }
}
