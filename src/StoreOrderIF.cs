/*
 * Serializable store order entry with the item as a string instead of a StoreItem.
 */
using UnityEngine;

[System.Serializable]
public class StoreOrderIF
{
    public string item;
    public int position;
}
