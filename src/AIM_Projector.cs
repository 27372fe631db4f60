using System;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Unity run these lifecycle methods in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode]
public class AIM_Projector : MonoBehaviour
{
    private void Awake() { }

    private void OnEnable() { }

    private void OnDisable() { }

    private void OnDestroy() { }

    private void Init() { }

    private void Update()
    {
    }

    public static AIM_Projector shadow_instance;
    public static AIM_Projector lightB_instance;

    /// <summary>
    /// Only the first projector is orthographic; the other two use perspective.
    /// </summary>
    public enum ProjectorIndex
	{
		Projector_A_Ortho,
		Projector_B_Persp,
		Projector_C_Persp,
	}

	private static Vector4 ProjAttenuation;
	public AIM_Projector.ProjectorIndex projector;
	/// <summary>
	/// Range only limits the inspector slider; values set from code are not clamped.
	/// </summary>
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
