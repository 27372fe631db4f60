// Stand-in for the Unity engine (UnityEngine.UI): graphics, text, selectables and scroll views; state and events, nothing drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color graphicColor = Color.white;

        public virtual Color color { get { return graphicColor; } set { graphicColor = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        /// <summary>
        /// In this stub this reads null until it is set, unlike Unity, whose Graphic.material falls
        /// back to the default material when none is assigned.
        /// </summary>
        public Material material { get; set; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        Sprite overrideSpriteValue;
        float fill = 1f;

        public Sprite sprite { get; set; }

        // Reads back the override when one is set, otherwise the sprite, as the sprite that is shown.
        public Sprite overrideSprite
        {
            get { return overrideSpriteValue != null ? overrideSpriteValue : sprite; }
            set { overrideSpriteValue = value; }
        }

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        string value = "";

        public virtual string text { get { return value; } set { this.value = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; } = FontStyle.Normal;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public HorizontalWrapMode horizontalOverflow { get; set; } = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow { get; set; } = VerticalWrapMode.Truncate;
        public bool resizeTextForBestFit { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        // Interactable unless switched off here or by an enabled CanvasGroup on this object or above it,
        // up to and including the first group that ignores its parent groups.
        protected bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable) return false;
                    if (group.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        // A left click presses the button, which runs onClick only while it is active and interactable.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn { get { return on; } set { Set(value, true); } }

        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

        void Set(bool value, bool notify)
        {
            if (on == value) return;
            on = value;
            if (notify) onValueChanged.Invoke(on);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float min, max = 1f, current;
        bool whole;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue { get { return min; } set { if (min == value) return; min = value; Set(current, true); } }
        public float maxValue { get { return max; } set { if (max == value) return; max = value; Set(current, true); } }
        public bool wholeNumbers { get { return whole; } set { if (whole == value) return; whole = value; Set(current, true); } }

        public virtual float value { get { return whole ? Mathf.Round(current) : current; } set { Set(value, true); } }

        public virtual void SetValueWithoutNotify(float input) { Set(input, false); }

        // The value is kept between minValue and maxValue (rounded when wholeNumbers); onValueChanged is raised only when it changes.
        protected virtual void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, min, max);
            if (whole) v = Mathf.Round(v);
            if (current == v) return;
            current = v;
            if (notify) onValueChanged.Invoke(v);
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        Vector3 prevPosition;
        Vector2 prevViewMin, prevViewMax, prevContentMin, prevContentMax;

        RectTransform viewRect { get { return viewport != null ? viewport : transform as RectTransform; } }

        // 0 when the content's left edge is at the view's left edge, 1 when its right edge is at the view's right edge.
        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        // The view's and the content's bounds in the view's local space; on an axis where the content is
        // smaller than the view, its bounds are widened to the view's size around its pivot.
        void GetBounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax)
        {
            RectTransform view = viewRect;
            Rect vr = view.rect;
            viewMin = new Vector2(vr.xMin, vr.yMin);
            viewMax = new Vector2(vr.xMax, vr.yMax);
            Rect cr = content.rect;
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            for (int i = 0; i < 4; i++)
            {
                Vector3 corner = new Vector3(i < 2 ? cr.xMin : cr.xMax, i % 2 == 0 ? cr.yMin : cr.yMax, 0f);
                Vector3 p = view.InverseTransformPoint(content.TransformPoint(corner));
                minX = Mathf.Min(minX, p.x); minY = Mathf.Min(minY, p.y);
                maxX = Mathf.Max(maxX, p.x); maxY = Mathf.Max(maxY, p.y);
            }
            Widen(ref minX, ref maxX, viewMax.x - viewMin.x, content.pivot.x);
            Widen(ref minY, ref maxY, viewMax.y - viewMin.y, content.pivot.y);
            contentMin = new Vector2(minX, minY);
            contentMax = new Vector2(maxX, maxY);
        }

        static void Widen(ref float min, ref float max, float viewSize, float pivot)
        {
            float size = max - min;
            float excess = viewSize - size;
            if (excess <= 0f) return;
            float center = (min + max) * 0.5f - excess * (pivot - 0.5f);
            min = center - viewSize * 0.5f;
            max = center + viewSize * 0.5f;
        }

        float GetNormalizedPosition(int axis)
        {
            if (content == null) return 0f;
            GetBounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax);
            float vMin = axis == 0 ? viewMin.x : viewMin.y, vSize = axis == 0 ? viewMax.x - viewMin.x : viewMax.y - viewMin.y;
            float cMin = axis == 0 ? contentMin.x : contentMin.y, cSize = axis == 0 ? contentMax.x - contentMin.x : contentMax.y - contentMin.y;
            if (cSize <= vSize || Mathf.Approximately(cSize, vSize)) return vMin > cMin ? 1f : 0f;
            return (vMin - cMin) / (cSize - vSize);
        }

        // Moves the content so that the view shows the given normalized position.
        void SetNormalizedPosition(float value, int axis)
        {
            if (content == null) return;
            GetBounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax);
            float vMin = axis == 0 ? viewMin.x : viewMin.y, vSize = axis == 0 ? viewMax.x - viewMin.x : viewMax.y - viewMin.y;
            float cMin = axis == 0 ? contentMin.x : contentMin.y, cSize = axis == 0 ? contentMax.x - contentMin.x : contentMax.y - contentMin.y;
            float targetMin = vMin - value * (cSize - vSize);
            Vector3 local = content.localPosition;
            float now = axis == 0 ? local.x : local.y;
            float wanted = now + targetMin - cMin;
            if (Mathf.Abs(now - wanted) <= 0.01f) return;
            if (axis == 0) local.x = wanted; else local.y = wanted;
            content.localPosition = local;
        }

        // Raises onValueChanged, with the normalized position, in the frame's late update whenever the
        // content moved or the view's or content's bounds changed since the last one.
        void LateUpdate()
        {
            if (content == null) return;
            GetBounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax);
            Vector3 position = content.localPosition;
            if (position == prevPosition && viewMin == prevViewMin && viewMax == prevViewMax && contentMin == prevContentMin && contentMax == prevContentMax) return;
            prevPosition = position;
            prevViewMin = viewMin; prevViewMax = viewMax;
            prevContentMin = contentMin; prevContentMax = contentMax;
            onValueChanged.Invoke(new Vector2(GetNormalizedPosition(0), GetNormalizedPosition(1)));
        }
    }

    public class RectMask2D : UIBehaviour { }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour { }

    public interface ILayoutController { }

    public abstract class LayoutGroup : UIBehaviour, ILayoutController { }
    public class HorizontalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : LayoutGroup { }

    public class ContentSizeFitter : UIBehaviour, ILayoutController { }
    public class AspectRatioFitter : UIBehaviour, ILayoutController { }

    // There is no layout engine: rebuilding a layout changes nothing.
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
