/*
 * Scrolls the renderer's main texture sideways each frame, by speed texture widths per second,
 * keeping only the fractional part.
 */
using UnityEngine;

public class AnimYaw : MonoBehaviour
{
	private void Start()
	{
		this.mRenderer = base.GetComponent<Renderer>();
	}

	private void Update()
	{
		this.mRenderer.material.mainTextureOffset = new Vector2(Time.time * this.speed % 1f, 0f);
	}

	public float speed;

	private Renderer mRenderer;
}
