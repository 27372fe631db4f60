/*
 * Throws a test null-reference exception from button handlers, either at once or one second later.
 */
using UnityEngine;

public class DebugErrorGenerator : MonoBehaviour
{
    private void Awake()
    {
        // The object disables itself on wake unless the ErrorGenerator debug feature is on.
        gameObject.SetActive(ManagerDebug.IsDebugModuleActived(DebugFeatures.ErrorGenerator));
    }
    public void Pressed_LaunchNULL()
    {
        throw new System.NullReferenceException("DebugErrorGenerator: null launched");
    }
    public void Pressed_DelayedLaunchNULL()
    {
        // Invoke calls the method by name, so renaming it through nameof keeps this link intact.
        Invoke(nameof(Pressed_LaunchNULL), 1f);
    }
}
