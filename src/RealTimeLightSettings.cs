/*
 * Component that only holds references to a day light and a night light.
 */
using UnityEngine;


public class RealTimeLightSettings : MonoBehaviour
{
    public Light dayLight;
    public Light nightLight;
}
