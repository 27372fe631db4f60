/*
 * Float x and y pair that Unity can serialize, convertible back to a Vector2.
 */
using UnityEngine;

[System.Serializable]
public class Vector2Serializable
{
    public float x;
    public float y;

    public Vector2 ToVector2()
    {
        return new Vector2(x, y);
    }
}
