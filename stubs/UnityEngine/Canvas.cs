// Stand-in for the Unity engine (UnityEngine): Canvas and CanvasGroup.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }

    // alpha is kept between 0 and 1; a group that is not interactable makes the Selectables on it and below it non-interactable.
    public sealed class CanvasGroup : Behaviour
    {
        float groupAlpha = 1f;

        public float alpha { get { return groupAlpha; } set { groupAlpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
}
