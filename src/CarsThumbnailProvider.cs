using System;
using System.Collections.Generic;
using Customization;
using UnityEngine;

/// <summary>
/// Skin thumbnails for the workshop's skin icons: a picture taken before is kept by the preset database and handed
/// over at once; otherwise the request waits in the render queue until the skin's picture is taken
/// (PresetDatabase.SetSkinThumbnail).
/// </summary>
public static class CarsThumbnailProvider
{
	public static RenderTexture RequestThumbnail(UISkinIcon icon, string skinID, Vector2 size, Action<RenderTexture> onReady)
	{
		RenderTexture thumbnail = PresetDatabase.presetDatabase.GetSkinThumbnail(skinID);
		if (thumbnail == null)
			RenderQueue.requests[skinID] = onReady;
		return thumbnail;
	}

	public static class RenderQueue
	{
		internal static readonly Dictionary<string, Action<RenderTexture>> requests = new Dictionary<string, Action<RenderTexture>>();

		public static void DequeueThumbnailRequest(string skinID)
		{
			requests.Remove(skinID);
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
