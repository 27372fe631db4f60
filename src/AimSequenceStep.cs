/*
 * Serializable settings for one tween step: target, animation kind, timing, DOTween loop and ease
 * settings, target values of several types, and events around the tween.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

[System.Serializable]
public class AimSequenceStep
{
    public GameObject target;
    public AnimType animationType;
    public float duration;
    public float delay;
    public int loopCount;
    public LoopType loopType;
    public Ease ease;
    public bool customEase;
    public AnimationCurve customEaseCurve;
    public float overshoot;
    public bool from;
    public Vector2 targetVector2;
    public Vector3 targetVector3;
    public float targetFloat;
    public Color targetColor;
    public string targetProperty;
    public bool relative;
    public float postDelay;
    public bool join;
    public UnityEvent onPreTween;
    public UnityEvent onPostTween;
}
