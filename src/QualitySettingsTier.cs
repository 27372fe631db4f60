/*
 * Serializable record linking a quality tier number to minimum system memory, graphics memory and
 * processor frequency.
 */
using UnityEngine;

[System.Serializable]
public class QualitySettingsTier
{

    [HideInInspector]
    public string name;
    [Header("Quality Tier")]
    public int qualityTier;
    public int minimumSystemMemory;
    public int minimumgraphicsMemoriSize;
    public int minimumprocessorFrecuency;
}
