using UnityEngine;

/// <summary>
/// DiasbleIntervene: on a device (outside the editor) the component's object is turned off.
/// </summary>
public static class DisableInterveneExtension
{
    public static void DiasbleIntervene(this MonoBehaviour component)
    {
        if (!Application.isEditor)
            component.gameObject.SetActive(false);
    }
}
