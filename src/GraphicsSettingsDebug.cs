/*
 * Logs the configured graphics jobs mode once, on Awake.
 */
using UnityEngine;

public class GraphicsSettingsDebug : MonoBehaviour
{
    [SerializeField] public GameObject settings;

    void Awake()
    {
        Debug.Log($"graphicsjobmode: {UnityEngine.Rendering.GraphicsSettings.graphicsJobsMode}");
    }
}
