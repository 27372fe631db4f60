/*
 * Drives a four-layer color swatch that shows either a matte sprite set or a metallic/solid set.
 * SetLayerColor writes into whichever set isMatte selects, so SetIsMatteSprites updates isMatte
 * before its copy loop.
 */
using UnityEngine;

public class ColorThumbnail2D : MonoBehaviour
{
    [SerializeField] public SpriteRenderer[] layersMetallicSolid;
    [SerializeField] public SpriteRenderer[] layersMatte;
    [SerializeField] public GameObject selector;

    bool isMatte;

    public void SetIsMatteSprites(bool matte)
    {
        isMatte = matte;
        layersMatte[0].gameObject.SetActive(matte);
        layersMatte[1].gameObject.SetActive(matte);
        layersMatte[3].gameObject.SetActive(matte);

        layersMatte[2].gameObject.SetActive(matte);
        // Only matte layer 2 is shrunk to 0.6 of its scale, and the scale is set again on each
        // call.
        layersMatte[2].transform.localScale = Vector3.one * 0.6f;

        layersMetallicSolid[0].gameObject.SetActive(!matte);
        layersMetallicSolid[1].gameObject.SetActive(!matte);
        layersMetallicSolid[2].gameObject.SetActive(!matte);
        layersMetallicSolid[3].gameObject.SetActive(!matte);

        // isMatte already holds the new mode, so each color is read from the set just hidden and
        // written into the newly shown set, which keeps the swatch's look.
        for (var i = 0; i < 4; i++)
        {
            if (isMatte)
            {
                SetLayerColor(i, layersMetallicSolid[i].color);
                continue;
            }
            SetLayerColor(i, layersMatte[i].color);
        }
    }

    public void SetLayerColor(int layer, Color color) // 0 -> Background, 1 -> Primary, 2 -> Secondary, 3 -> Shine
    {
        if (isMatte)
        {
            // The bound check applies only to matte layers; metallic indexes are used directly.
            if (layer < 4)
                layersMatte[layer].color = color;
        }
        else
        {
            layersMetallicSolid[layer].color = color;
        }

    }

    public void SetPressed(bool pressed)
    {
        selector.SetActive(pressed);
    }

    public void ResetThumbnail()
    {
        // Shows matte layer 2 again only while in matte mode.
        layersMatte[2].gameObject.SetActive(isMatte);
    }
}
