using System.Collections.Generic;
using Customization;
using UnityEngine;

/// <summary>
/// Icons made from a prefab per key and handed out again: Grab gives an inactive icon of the key, or
/// makes one. instances lists every icon made.
/// </summary>
public class UIPool : MonoBehaviour
{
	public Dictionary<PaintFinish, GameObject> prefabs = new Dictionary<PaintFinish, GameObject>();

	public List<GameObject> instances = new List<GameObject>();

	private readonly Dictionary<GameObject, PaintFinish> keys = new Dictionary<GameObject, PaintFinish>();

	public GameObject Grab(PaintFinish key)
	{
		GameObject icon = instances.Find(instance => !instance.activeSelf && keys[instance] == key);
		if (icon != null)
			return icon;
		icon = Instantiate(prefabs[key], transform);
		icon.SetActive(false);
		keys.Add(icon, key);
		instances.Add(icon);
		return icon;
	}
}
