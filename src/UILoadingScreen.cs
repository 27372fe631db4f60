/*
 * Loading-screen behaviour with an empty OnEnable hook.
 */
using WELDALOR;
using UnityEngine;

public class UILoadingScreen : MonoBehaviour
{
    private void OnEnable()
    {
    }
}
