using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// The app's scene references for the profile modules: the post-process layer is the one on the main camera.
/// </summary>
public class AppManager : Singleton<AppManager>
{
    public AppData data = new AppData();

    [Serializable]
    public class AppData
    {
        public PostProcessLayer postProcess
        {
            get { return Camera.main != null ? Camera.main.GetComponent<PostProcessLayer>() : null; }
        }
    }
}
