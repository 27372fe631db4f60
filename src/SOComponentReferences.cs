using System;
using System.Collections.Generic;
using UnityEngine.AddressableAssets;

/// <summary>
/// The addressable parts of one car: each part's name and prefab.
/// </summary>
[Serializable]
public class SOComponentReferences
{
	public string componentName;

	public AssetReferenceGameObject componentPrefabReference;

	public List<SOComponentReferences> componentReferencesls;
}
