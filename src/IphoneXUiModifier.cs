/*
 * A component holding side and bottom margin percentages and a canvas scale; it declares no
 * methods.
 */
using UnityEngine;

public class IphoneXUiModifier : MonoBehaviour
{
    public float sidesMarginPercentage;
    public float bottomMarginPercentage;
    public float canvasScale;
    private RectTransform rectTransform;
}
