using UnityEngine;

public class DebugErrorGenerator : MonoBehaviour
{
    private void Awake()
    {
    }
    public void Pressed_LaunchNULL()
    {
    }
    public void Pressed_DelayedLaunchNULL()
    {
    }
}
