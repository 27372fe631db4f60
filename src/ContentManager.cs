/*
 * Bundle identifiers, plus a serializable record tying a bundle to a UI Image and a pack sprite.
 */
using System;

[Serializable]
public enum BundleID
{
    bundle_000 = 0,
    bundle_001 = 1,
    bundle_002 = 2,
    bundle_003 = 3,
    bundle_004 = 4,
    bundle_none = -1,
    /// <summary>
    /// Later members have no explicit value, so they count up from 999: STARTER_PACK is 1000 and p7
    /// is 1012.
    /// </summary>
    bundle_extra = 999,
    STARTER_PACK,
    STARTER_PACK_OFFER,
    Bundle_Interactables,
    Bundle_Interactables_2,
    Bundle_Interactables_3,
    Bundle_Premium,
    p1,
    p2,
    p3,
    p4,
    p5,
    p6,
    p7
}

[Serializable]
public class BundleSprite
{
    public BundleID bundleId;
    public UnityEngine.UI.Image sprite;
    public UnityEngine.Sprite packImg;
}
