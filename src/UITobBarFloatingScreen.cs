/*
 * An empty subclass of NavTopBar, giving it a separate component type.
 */
using UnityEngine;

public class UITobBarFloatingScreen : NavTopBar
{
}
