/*
 * Sets enabled on the post-process object held in AppManager's data, and does nothing when that
 * reference is null.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class PostProcessModule : ProfileModule
{
    public bool postProcessEnabled = true;

    public bool AIM_LUT_Enabled = true;
    public bool AIM_Vignette_Enabled = true;



    public override void Apply()
    {
        if (AppManager.Instance.data.postProcess == null)
            return;

        AppManager.Instance.data.postProcess.enabled = postProcessEnabled;
    }
}
