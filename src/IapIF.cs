/*
 * A serializable in-app purchase entry with separate Android and iOS product ids and a price
 * string to show when there is no internet.
 */
using System;
using UnityEngine;

[System.Serializable]
public class IapIF
{
    public string item;
    public int currency;
    public string price_no_internet;
    public string product_id_android;
    public string product_id_ios;
    public string product_type;
}
