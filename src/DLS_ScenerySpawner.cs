/*
 * Creates a copy of PlaceableObject at PositionObject's position and rotation when a player-tagged
 * collider enters this trigger, and destroys it when the player leaves. LOD3_Reference is hidden
 * while the copy exists. DLS_ScenerySpawnerUtils runs the same spawn or despawn on every spawner
 * in the scene through the public editor-named wrappers.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class DLS_ScenerySpawner : SceneryObjectSpawner {

    public UnityEngine.Object PlaceableObject;
    public Transform PositionObject;
    public GameObject DeleteThisObject;
    public GameObject LOD3_Reference;

	public bool resetPosition;

	private GameObject segment;

	private void Start(){}
	private void Update(){}
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag(Tags.PLAYER))
			InstantiateSegment();
	}
	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag(Tags.PLAYER))
			DeInstantiateSegment();
	}
	/// <summary>
	/// The segment is made at PositionObject once; while it stands, its far stand-in (LOD3) is hidden.
	/// </summary>
	private void InstantiateSegment()
	{
		// Repeated enters while a copy exists do nothing, so there is at most one copy per
		// spawner.
		if (segment != null)
			return;
		// The cast throws if PlaceableObject is not a GameObject, for example a component
		// reference.
		segment = (GameObject)Instantiate(PlaceableObject, PositionObject.position, PositionObject.rotation);
		if (LOD3_Reference != null)
			LOD3_Reference.SetActive(false);
	}
	private void DeInstantiateSegment()
	{
		if (segment == null)
			return;
		Destroy(segment);
		// Destroy only acts at the end of the frame, so clearing the field here lets the next
		// enter spawn again.
		segment = null;
		if (LOD3_Reference != null)
			LOD3_Reference.SetActive(true);
	}
	private void InstantiateSegmentEditorOnly(){ InstantiateSegment(); }
	private void DeInstantiateSegmentEditorOnly(){ DeInstantiateSegment(); }
	public void InstantiatePrefabOnlyEditor(){ InstantiateSegmentEditorOnly(); }
	public void DeInstantiatePrefabOnlyEditor(){ DeInstantiateSegmentEditorOnly(); }
    
}
public static class DLS_ScenerySpawnerUtils
{
    public static void SpawnAllScenerySegments()
    {
        // FindObjectsOfType without arguments skips inactive objects, so spawners on disabled
        // objects are left out.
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
