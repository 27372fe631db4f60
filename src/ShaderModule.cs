/*
 * Caps Shader.globalMaximumLOD, so subshaders with a higher LOD go unused.
 */
using UnityEngine;

public class ShaderModule : ProfileModule
{
    public int shaderLOD = 600;

    public override void Apply()
    {
        Shader.globalMaximumLOD = shaderLOD;
    }
}
