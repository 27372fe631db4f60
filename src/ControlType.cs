/*
 * Lists four control scheme choices as a plain enum with implicit values 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ControlType
{
    Wheel,
    Accelerometer,
    Buttons,
    Default_buttons
}
