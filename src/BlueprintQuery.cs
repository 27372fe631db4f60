/*
 * Holds a serialized array of blueprint entries and returns them, or their blueprint values cast
 * to int.
 */
using System;
using UnityEngine;

[Serializable]
public class BlueprintQuery
{
    [SerializeField]
    private BlueprintInfo[] blueprints;

    public BlueprintInfo[] GetBlueprintInfo() { return blueprints; }

    public int[] GetIDs_Int() { return Array.ConvertAll(blueprints, x => (int)x.blueprint); }
}
