/*
 * Gives a 3D canvas three inspector-assigned roots (EntryPoints, Sprites, Texts) and switches its
 * children on or off. ShowChild activates the holder and then its children. HideChild turns off
 * only the children and leaves the holder active. Hide does both and ends with the holder
 * inactive. HaveChilds records the last state passed to SetChildren.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class Canvas3DHolder : MonoBehaviour
{
    public Transform EntryPoints
    {
        get
        {
            // The assertion reports an unassigned inspector reference; the Sprites and Texts
            // getters check their fields the same way.
            Assert.IsNotNull(_EntryPoints);
            return _EntryPoints;
        }
        // The empty setter discards any value, so these roots only come from serialized fields.
        private set { }
    }

    public Transform Sprites
    {
        get
        {
            Assert.IsNotNull(_Sprites);
            return _Sprites;
        }
        private set { }
    }

    public Transform Texts
    {
        get
        {
            Assert.IsNotNull(_Texts);
            return _Texts;
        }
        private set { }
    }

    /// <summary>
    /// The camera-facing part of the holder that carries the entry points' prompt.
    /// </summary>
    public Transform camFakeFollow;

    /// <summary>
    /// Whether the contents under the holder are shown.
    /// </summary>
    public bool HaveChilds { get; private set; }

    public void ShowChild()
    {
        gameObject.SetActive(true);
        SetChildren(true);
    }

    public void HideChild()
    {
        SetChildren(false);
    }

    public void Hide()
    {
        HideChild();
        gameObject.SetActive(false);
    }

    private void SetChildren(bool show)
    {
        HaveChilds = show;
        // Only direct children are visited, and camFakeFollow is skipped so it keeps its own
        // active state.
        foreach (Transform child in transform)
            if (child != camFakeFollow)
                child.gameObject.SetActive(show);
    }

    [SerializeField] private Transform _EntryPoints;
    [SerializeField] private Transform _Sprites;
    [SerializeField] private Transform _Texts;
}
