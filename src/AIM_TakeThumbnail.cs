/*
 * Renders this camera's view into its own texture and hands a blurred result to a caller.
 * TakeScreenshot checks through RenderReady that a main camera exists, then sets up the camera and
 * its target texture, subscribes to Camera.onPostRender and stores the callback. When this camera
 * next finishes a render, OnPostRender takes the callback, renders again, runs the blur material
 * over the target texture and invokes the callback with it. OnRenderImage separately downsamples
 * and blurs each image this camera renders, taking temporaries into TextureBuffer and freeing them
 * before it returns. BlurMaterial is created lazily and shared by both paths.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

[RequireComponent(typeof(Camera))]

public class AIM_TakeThumbnail : MonoBehaviour
{
	/// <summary>
	/// Shader for BlurMaterial; BlurPass uses its passes 0 and 1, and OnPostRender uses pass 4.
	/// </summary>
	public Shader BlurShader;
	/// <summary>
	/// Divides the source size in OnRenderImage with integer division, e.g. 768x432 at 3 gives
	/// 256x144; 1 keeps full size.
	/// </summary>
	[Range(1, 8)] public int BaseDownSample = 1;
	/// <summary>
	/// Each pass runs shader pass 0 and then pass 1, so 3 gives six blur blits.
	/// </summary>
	[Range(1, 5)] public int NumPasses;
	/// <summary>
	/// Added to every level's sample spread in BlurPass.
	/// </summary>
	[Range(0, 2)] public float Offset;
	[HideInInspector]
	public Camera cam { get; private set; }

	/// <summary>
	/// Holds the temporaries taken by AddBuffer during one OnRenderImage call; they are released
	/// before that call returns.
	/// </summary>
	private List<RenderTexture> TextureBuffer;
	private RenderTexture TargetTexture;
	/// <summary>
	/// Pending capture request: non-null means the next post-render of cam performs a capture.
	/// </summary>
	private UnityEngine.Events.UnityAction<RenderTexture> LastCallback;

	private Material BlurMaterial;

	public void InitRenderProperties(int width, int height)
	{
		// A disabled camera does not render by itself each frame; EndRenderProperties turns it
		// back on.
		GetComponent<Camera>().enabled = false;
		cam = GetComponent<Camera>();
		cam.clearFlags = CameraClearFlags.SolidColor;
		// White with zero alpha, so pixels nothing draws over stay transparent in the capture.
		cam.backgroundColor = new Color(1, 1, 1, 0);

		TextureBuffer = new List<RenderTexture>(4);
		// A new texture with a 24-bit depth buffer is made on every call; it becomes the camera's
		// target and is what the callback receives.
		TargetTexture = new RenderTexture(width, height, 24);
		cam.targetTexture = TargetTexture;
	}

	public void SetupCameraPosition(Transform transform)
	{
		// The parameter hides Component.transform, so this. selects the camera's own transform;
		// parenting makes the local offset below relative to the given object.
		this.transform.parent = transform;
		this.transform.localPosition = new Vector3(0, 0.495f, 1f);
		this.transform.localScale = Vector3.one;
		// Rotation is set in world space, not locally, so the camera's facing does not depend on
		// the parent's rotation at this moment.
		this.transform.rotation = Quaternion.Euler(10, 180, 0);
	}

	public void EndRenderProperties()
	{
		GetComponent<Camera>().enabled = true;
	}

	public void FreeRenderTexture(RenderTexture rt)
	{
		for (int i = 0; i < TextureBuffer.Count; ++i)
		{
			if (TextureBuffer[i] == rt)
			{
				TextureBuffer.RemoveAt(i);
				RenderTexture.ReleaseTemporary(rt);
				// RemoveAt shifts the next entry into slot i, so the index steps back to test that
				// entry too; every matching entry is removed.
				--i;
			}
		}
	}

	public bool TakeScreenshot(UnityAction<RenderTexture> callback, int width, int height, RenderTextureFormat format = RenderTextureFormat.ARGB4444, int _carIndex = 0)
	{
		// Returns false with nothing set up when there is no main camera.
		if (RenderReady() == true)
		{
			InitRenderProperties(width, height);
			// Added once, removed on disable; only this camera's renders take the capture.
			Camera.onPostRender -= OnCameraPostRender;
			Camera.onPostRender += OnCameraPostRender;

			LastCallback = callback;

			return true;
		}

		return false;
	}

	private void Start()
	{
		// Requests a 768x432 capture whose result is ignored.
		TakeScreenshot(rt => { }, 768, 432);
	}

	private void OnDisable()
	{
		Camera.onPostRender -= OnCameraPostRender;
	}

	private void OnCameraPostRender(Camera camera)
	{
		if (camera == cam)
			OnPostRender();
	}

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		CreateBlurMaterial();
		RenderTexture t1 = AddBuffer(source.width, source.height, source.format);
		// E.g. a 768x432 source with BaseDownSample 2 gives a 384x216 t2, and all the blur work
		// happens at that size.
		RenderTexture t2 = AddBuffer(source.width / BaseDownSample, source.height / BaseDownSample, source.format);

		Graphics.Blit(source, t2);
		// Each iteration blurs into two fresh buffers in turn and moves t2 on to the newest, so
		// NumPasses 2 takes four buffers.
		for (int i = 0; i < NumPasses; ++i)
		{
			RenderTexture t3 = AddBuffer(t2.width, t2.height, t2.format);
			BlurPass(t2, ref t3, 0, i);
			t2 = t3;

			RenderTexture t4 = AddBuffer(t2.width, t2.height, t2.format);
			BlurPass(t2, ref t4, 1, i);
			t2 = t4;
		}

		// Scaled back up to the source size before it is written to destination.
		RenderTexture t5 = AddBuffer(source.width, source.height, source.format);
		Graphics.Blit(t2, t5);

		Graphics.Blit(t5, destination);
		// ToArray copies the list because FreeRenderTexture removes from TextureBuffer, and
		// changing a list while enumerating it directly throws.
		foreach (RenderTexture rt in TextureBuffer.ToArray())
			FreeRenderTexture(rt);

	}

	/* To proper support alpha channel
	 * 1. First render all scene as if alpha blended. (Snapshot)
	 * 2. And then render scene.
	 */
	private void OnPostRender()
	{
		if (LastCallback != null)
		{
			// One capture per request: the render below must not take another.
			var callback = LastCallback;
			LastCallback = null;
			var t = TargetTexture;
			// Created on first use; either render path may run first.
			CreateBlurMaterial();

			var prevActive = RenderTexture.active;

			// First, simply render image without blurs.
			{
				// Same size and format as the target but without depth; the camera renders once
				// while TargetTexture points here, and afterwards the field is restored and this
				// texture destroyed.
				var t1 = new RenderTexture(cam.targetTexture.width, cam.targetTexture.height, 0, cam.targetTexture.format);
				TargetTexture = t1;
				cam.Render();
				TargetTexture = t;
				Destroy(t1);
			}

			// Second, render image with blurs.
			{
				BlurMaterial.SetTexture("_MainTex", TargetTexture);
				var t1 = RenderTexture.GetTemporary(TargetTexture.width, TargetTexture.height, 24, TargetTexture.format);
				// Three chained full-size blits with BlurMaterial; t1 and t2 are freed once t3
				// holds the result.
				Graphics.Blit(TargetTexture, t1, BlurMaterial);

				var t2 = RenderTexture.GetTemporary(TargetTexture.width, TargetTexture.height, 24, TargetTexture.format);
				Graphics.Blit(t1, t2, BlurMaterial);

				var t3 = RenderTexture.GetTemporary(TargetTexture.width, TargetTexture.height, 24, TargetTexture.format);
				Graphics.Blit(t2, t3, BlurMaterial);
				RenderTexture.ReleaseTemporary(t1);
				RenderTexture.ReleaseTemporary(t2);

				RenderTexture.active = TargetTexture;
				BlurMaterial.SetPass(4);
				// Pass 4 writes the result back into TargetTexture, which the callback then
				// receives.
				Graphics.Blit(t3, TargetTexture, BlurMaterial, 4);
				RenderTexture.ReleaseTemporary(t3);
			}

			// Third, Restore Texture.
			cam.targetTexture = t;
			RenderTexture.active = t;
			RenderTexture.active = prevActive;
			callback(TargetTexture);
		}
	}

	private void CreateBlurMaterial()
	{
		if (BlurMaterial == null)
		{
			BlurMaterial = new Material(BlurShader);
			// DontSave keeps this runtime material out of saved scenes and out of unused-asset
			// unloading.
			BlurMaterial.hideFlags = HideFlags.DontSave;
		}
	}

	private RenderTexture AddBuffer(int width, int height, RenderTextureFormat format = RenderTextureFormat.ARGB4444)
	{
		// Depth 0, since these buffers only carry colour between blits.
		RenderTexture rt = RenderTexture.GetTemporary(width, height, 0, format);
		TextureBuffer.Add(rt);

		return rt;
	}

	private void BlurPass(RenderTexture source, ref RenderTexture target, int pass, int level)
	{
		BlurMaterial.SetTexture("_MainTex", source);

		// The spread grows by 2 per level, e.g. Offset 0.5 gives 1.5 at level 0, 3.5 at level 1
		// and 5.5 at level 2.
		float offset = (level * 2.0f) + 1 + Offset;
		float pixelWidth = offset * BlurMaterial.GetFloat("_PixelWidth");
		float pixelHeight = offset * BlurMaterial.GetFloat("_PixelHeight");
		// Size of one texel in UV units, e.g. 1/384 for a 384-wide source.
		Vector2 puv = new Vector2(1.0f / source.width, 1.0f / source.height);
		BlurMaterial.SetVector("_UV_PIXEL", new Vector4(puv.x, puv.y));
		BlurMaterial.SetVector("_Offset", new Vector4(pixelWidth, pixelHeight, 0.0f, 0.0f));

		RenderTexture.active = target;
		// Any pass value other than 0 maps to shader pass 1.
		BlurMaterial.SetPass(pass == 0 ? 0 : 1);

		Graphics.Blit(source, target, BlurMaterial, pass == 0 ? 0 : 1);
	}

	// Prevent error when rendering.
	private bool RenderReady()
	{
		var mainCam = Camera.main;
		if (mainCam == null)
			return false;
		// The main camera is off while the helper camera is made at its pose, then on again.
		mainCam.enabled = false; // This main camera cannot take a capture.

		var go = new GameObject("Rendering_For_Capture");
		var camera = go.AddComponent<Camera>();
		var script = go.AddComponent<AIM_TakeThumbnail>();

		go.transform.position = mainCam.transform.position;
		go.transform.rotation = mainCam.transform.rotation;
		// Lowest possible depth, so this camera draws before every other camera.
		camera.depth = float.MinValue;

		// Destroy is deferred to the end of the frame, so the object exists briefly before it is
		// removed.
		Destroy(go);
		mainCam.enabled = true;
		return true;
	}
}
