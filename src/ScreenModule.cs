/*
 * Sets render scale on the active quality level's pipeline, cast to a URP asset, within 0.5 to 3.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class ScreenModule : ProfileModule
{
    [Range(0.5f, 3.0f)]
    public float renderScale = 1.0f;



    public override void Apply()
    {
        ((UniversalRenderPipelineAsset)QualitySettings.renderPipeline).renderScale = renderScale;
    }
}
