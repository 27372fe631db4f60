using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Spawns and removes a scenery segment as the car enters and leaves its trigger volume, with
/// editor-only variants for preview.
/// </summary>
public class DLS_ScenerySpawner : SceneryObjectSpawner {

    public UnityEngine.Object PlaceableObject;
    public Transform PositionObject;
    public GameObject DeleteThisObject;
    public GameObject LOD3_Reference;

	public bool resetPosition;
	private void Start(){}
	private void Update(){}
	private void OnTriggerEnter(Collider other){}
	private void OnTriggerExit(Collider other){}
	private void InstantiateSegment(){}
	private void DeInstantiateSegment(){}
	private void InstantiateSegmentEditorOnly(){}
	private void DeInstantiateSegmentEditorOnly(){}
	public void InstantiatePrefabOnlyEditor(){}
	public void DeInstantiatePrefabOnlyEditor(){}
    
}
public static class DLS_ScenerySpawnerUtils
{
    /// <summary>
    /// FindObjectsOfType skips inactive objects, so spawners on disabled objects are left untouched
    /// by these helpers.
    /// </summary>
    public static void SpawnAllScenerySegments()
    {
        DLS_ScenerySpawner[] _spawners = GameObject.FindObjectsOfType<DLS_ScenerySpawner>();
        foreach (var item in _spawners)
        {
            item.InstantiatePrefabOnlyEditor();
        }
    }

    public static void DeSpawnAllScenerySegments()
    {
        DLS_ScenerySpawner[] _spawners = GameObject.FindObjectsOfType<DLS_ScenerySpawner>();
        foreach (var item in _spawners)
        {
            item.DeInstantiatePrefabOnlyEditor();
        }
    }
}
