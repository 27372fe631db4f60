/*
 * Keeps one layout of this object's RectTransform per camera aspect ratio, in play and edit mode.
 * Every frame the main camera's aspect is compared with the last one seen. On a change, the entry
 * with exactly that aspect is applied (anchors, pivot, position, size and layer); when none
 * exists, the current layout is captured and stored for it. rectList is the working copy and
 * rectData the serialized one, and SaveCfg rewrites rectData after each change so both hold the
 * same entries.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class RectTransformByAspect : MonoBehaviour
{
    private List<RectTransformByAspectRatio> rectList = null;
    [SerializeField]
    public RectTransformByAspectRatio[] rectData;

    /// <summary>
    /// Starts at 0, which no real camera aspect equals, so the first update with a camera always
    /// does a lookup.
    /// </summary>
    private float lastAspectRatio;

    private Camera _cam;
    public Camera cam
    {
        get
        {
            if (_cam == null)
                _cam = Camera.main;

            return _cam;
        }
    }

    void Awake()
    {
        if (rectList == null)
        {
            rectList = new List<RectTransformByAspectRatio>();
            for (int i=0; i<rectData.Length; i++)
            {
                rectList.Add(rectData[i]);
            }
        }
    }

    /// <summary>
    /// Checked every frame; the layout changes only when the aspect does.
    /// </summary>
    void Update()
    {
        SetApproximatedAspectConfig();
    }

    public void SetApproximatedAspectConfig()
    {
        if (cam == null)
            return;

        float currentAspectRatio = cam.aspect;

        // Exact float comparison: a 1920x1080 view gives about 1.7778, and a window one pixel
        // narrower counts as a new aspect with its own entry.
        if (lastAspectRatio != currentAspectRatio)
        {
            lastAspectRatio = currentAspectRatio;
            RectTransformByAspectRatio cfg = GetConfigurationByAspect(currentAspectRatio);
            RectTransform rect = GetRectTransform();

            if (cfg == null)
            { 
                if (rect != null)
                {
                    SetupAspecRatioConfig(currentAspectRatio);
                }
                return;
            }

            rect.anchorMin = cfg.anchorMin.ToVector2();
            rect.anchorMax = cfg.anchorMax.ToVector2();
            rect.pivot = cfg.pivot.ToVector2();
            rect.anchoredPosition = cfg.anchoredPosition.ToVector2();
            rect.sizeDelta = cfg.sizeDelta.ToVector2();

            rect.gameObject.layer = cfg.layerRect;
        }
    }

    /// <summary>
    /// Snapshots the current RectTransform values and layer into a new entry for aspect, replacing
    /// any entry with the same aspect.
    /// </summary>
    public void SetupAspecRatioConfig(float aspect)
    {
        RectTransformByAspectRatio newCfg = new RectTransformByAspectRatio();

        newCfg.aspect = aspect;

        RectTransform rect = GetRectTransform();

        newCfg.anchorMin = new Vector2Serializable()
        {
            x = rect.anchorMin.x,
            y = rect.anchorMin.y
        };

        newCfg.anchorMax = new Vector2Serializable()
        {
            x = rect.anchorMax.x,
            y = rect.anchorMax.y
        };

        newCfg.pivot = new Vector2Serializable()
        {
            x = rect.pivot.x,
            y = rect.pivot.y
        };

        newCfg.anchoredPosition = new Vector2Serializable()
        {
            x = rect.anchoredPosition.x,
            y = rect.anchoredPosition.y
        };

        newCfg.sizeDelta = new Vector2Serializable()
        {
            x = rect.sizeDelta.x,
            y = rect.sizeDelta.y
        };

        newCfg.layerRect = rect.gameObject.layer;
        
        SaveCfg(newCfg);
    }

    public RectTransformByAspectRatio GetConfigurationByAspect(float aspect)
    {
        if (!rectList.Exists(x => x.aspect == aspect))
            return null;

        return rectList.Find(x => x.aspect == aspect);
    }

    /// <summary>
    /// Removes every entry with the same aspect before adding, so each aspect has at most one
    /// entry, placed at the end of the list.
    /// </summary>
    private void SaveCfg(RectTransformByAspectRatio cfg)
    {
        if (rectList == null)
            rectList = new List<RectTransformByAspectRatio>();

        if (rectList.Exists(x => x.aspect == cfg.aspect))
        {
            rectList.RemoveAll(x => x.aspect == cfg.aspect);
            rectList.Add(cfg);
        }
        else
        {
            rectList.Add(cfg);
        }

        rectData = rectList.ToArray();
    }

    /// <summary>
    /// Clears both lists, so the next aspect change records the layout afresh.
    /// </summary>
    public void DeleteData()
    {
        rectList = new List<RectTransformByAspectRatio>();
        rectData = new RectTransformByAspectRatio[] { } ;
    }

    public RectTransform GetRectTransform()
    {
        return GetComponent<RectTransform>();
    }
}
