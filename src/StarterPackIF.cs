/*
 * Serializable starter pack data: a timer and two items, each given as a type string and a value
 * string.
 */
using UnityEngine;

[System.Serializable]
public class StarterPackIF
{
    public int timer;
    public string item_1_type;
    public string item_1_value;
    public string item_2_type;
    public string item_2_value;
}
