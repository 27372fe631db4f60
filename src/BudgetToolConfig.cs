/*
 * Serializable data for per-category mesh budgets, and a ScriptableObject asset holding pass/fail
 * colors and a texture; none of these types has behavior.
 */
using System;
using UnityEngine;

public enum BudgetType
{
    Building,
    Building_LOD,
    Prop,
    Prop_LOD
}
[Serializable]
public class Budget
{
    [Tooltip("Budget")]
    public BudgetType budget;
    [Tooltip("Color")]
    public Color color;
    [Tooltip("Mesh Prefix")]
    public string meshPrefix;
    public int verts;
    public int uvAmount;
    [Tooltip("Material Prefix")]
    public string matPrefix;
    [Tooltip("Shader Prefix")]
    public string shaderPrefix;
    [Tooltip("Layer - static is set to this layer")]
    public LayerMask layer;
    [Tooltip("Static = applied layer & static props")]
    public bool isStatic;
}

[Serializable]
public class BudgetToolConfig : ScriptableObject
{
    [Header("Overdraw Pass/Fail Colors")]
    public Color budgetPassedColor;
    public Color budgetFailedColor;
    public Texture applyChangesTexture;
}
