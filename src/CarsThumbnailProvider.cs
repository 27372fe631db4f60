using System;
using System.Collections;
using System.Collections.Generic;
using Customization;
using UnityEngine;

/// <summary>
/// Skin thumbnails for the workshop's skin icons: a picture taken before is kept by the preset database and handed
/// over at once; otherwise the request waits in the render queue, which takes the skin's picture on a later frame
/// (PresetDatabase.SetSkinThumbnail keeps it and answers the request).
/// </summary>
public static class CarsThumbnailProvider
{
	public static RenderTexture RequestThumbnail(UISkinIcon icon, string skinID, Vector2 size, Action<RenderTexture> onReady)
	{
		RenderTexture thumbnail = PresetDatabase.presetDatabase.GetSkinThumbnail(skinID);
		if (thumbnail == null)
			RenderQueue.Enqueue(skinID, size, onReady);
		return thumbnail;
	}

	/// <summary>
	/// A camera that renders only on request: each queued skin's picture, into a texture of the size asked.
	/// </summary>
	public class RenderQueue : MonoBehaviour
	{
		static RenderQueue queue;
		internal static readonly Dictionary<string, Action<RenderTexture>> requests = new Dictionary<string, Action<RenderTexture>>();

		internal static void Enqueue(string skinID, Vector2 size, Action<RenderTexture> onReady)
		{
			requests[skinID] = onReady;
			if (queue == null)
			{
				queue = new GameObject("CarsThumbnailRenderQueue").AddComponent<RenderQueue>();
				queue.gameObject.AddComponent<Camera>().enabled = false;
				DontDestroyOnLoad(queue.gameObject);
			}
			queue.StartCoroutine(queue.Render(skinID, size));
		}

		public static void DequeueThumbnailRequest(string skinID)
		{
			requests.Remove(skinID);
		}

		IEnumerator Render(string skinID, Vector2 size)
		{
			yield return null;
			if (!requests.ContainsKey(skinID))
				yield break;
			Camera cam = GetComponent<Camera>();
			cam.targetTexture = new RenderTexture((int)size.x, (int)size.y, 24) { name = skinID };
			cam.Render();
			PresetDatabase.presetDatabase.SetSkinThumbnail(skinID, cam.targetTexture);
		}

		internal static void Serve(string skinID, RenderTexture thumbnail)
		{
			Action<RenderTexture> onReady;
			if (requests.TryGetValue(skinID, out onReady))
			{
				requests.Remove(skinID);
				onReady(thumbnail);
			}
		}
	}
}
