/*
 * A component storing only a highlight flag and a color, with no logic of its own.
 */
using UnityEngine;

public class HierarchyHighlighterComponent : MonoBehaviour
{
    public bool highlight;
    public Color color;

}
