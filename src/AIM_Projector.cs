/*
 * Builds a projection matrix from the object's transform every frame and publishes it as a global
 * shader matrix for shaders to read, in edit mode as well as in play. Type A is orthographic and
 * feeds _ProjMatrix_A, type B is perspective and feeds _ProjMatrix_B, and type C computes a matrix
 * but publishes nothing. Enabled A and B instances register themselves in static slots, and
 * disabling or destroying them clears those slots.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class AIM_Projector : MonoBehaviour
{
    private void Awake() { Init(); }

    private void OnEnable()
    {
        Init();
        if (projector == ProjectorIndex.Projector_A_Ortho)
            shadow_instance = this;
        else if (projector == ProjectorIndex.Projector_B_Persp)
            lightB_instance = this;
    }

    private void OnDisable()
    {
        // A slot is cleared only if this object holds it, so disabling a stale duplicate leaves
        // the newer registration in place.
        if (shadow_instance == this)
            shadow_instance = null;
        if (lightB_instance == this)
            lightB_instance = null;
    }

    private void OnDestroy() { OnDisable(); }

    private void Init()
    {
        orthographic = projector == ProjectorIndex.Projector_A_Ortho;
        ProjMatrix_A_ID = Shader.PropertyToID("_ProjMatrix_A");
        ProjMatrix_B_ID = Shader.PropertyToID("_ProjMatrix_B");
    }

    /// <summary>
    /// The projector looks down its forward axis, as a camera does: world to its clip space.
    /// </summary>
    private void Update()
    {
        projectionMatrix = orthographic ? Matrix4x4.Ortho(-orthoSize * aspect, orthoSize * aspect, -orthoSize, orthoSize, near, far) : Matrix4x4.Perspective(fov, aspect, near, far);
        // The projection looks down negative z, as a view does, so flipping z makes it look down
        // the transform's forward axis. The product maps world space to clip space.
        m = projectionMatrix * Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix;
        if (projector == ProjectorIndex.Projector_A_Ortho)
            Shader.SetGlobalMatrix(ProjMatrix_A_ID, m);
        else if (projector == ProjectorIndex.Projector_B_Persp)
            Shader.SetGlobalMatrix(ProjMatrix_B_ID, m);
    }

    public static AIM_Projector shadow_instance;
    public static AIM_Projector lightB_instance;

    public enum ProjectorIndex
	{
		Projector_A_Ortho,
		Projector_B_Persp,
		Projector_C_Persp,
	}

	private static Vector4 ProjAttenuation;
	public AIM_Projector.ProjectorIndex projector;
	[Range(0f, 500f)]
	public float fov;
	public float aspect;
	private bool orthographic;
	public float orthoSize;
	[Range(0f, 1000f)]
	public float distance;
	[Range(0f, 1f)]
	public float light_intensity;
	public Texture2D proj_Tex;
	public float far;
	public float near;
	private Matrix4x4 projectionMatrix;
	private Matrix4x4 m;
	private int ProjMatrix_A_ID;
	private int ProjMatrix_B_ID;
}
