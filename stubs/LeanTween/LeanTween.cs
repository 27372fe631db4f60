// Stand-in for LeanTween: a linear scale tween run over the engine's frames from a hidden object's Update,
// starting once its delay has passed.
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    public float delay;

    internal GameObject target;
    internal Vector3 from, to;
    internal float time, passed;
    internal bool started;

    // Returns true when the tween is done.
    internal bool Update(float dt)
    {
        if (target == null) return true;
        if (delay > 0f) { delay -= dt; if (delay > 0f) return false; dt = -delay; delay = 0f; }
        if (!started) { started = true; from = target.transform.localScale; }
        passed += dt;
        float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        target.transform.localScale = Vector3.LerpUnclamped(from, to, t);
        return t >= 1f;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        if (runner == null)
        {
            tweens.Clear();
            GameObject go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
        LTDescr d = new LTDescr { target = gameObject, to = to, time = time };
        tweens.Add(d);
        return d;
    }

    void Update()
    {
        foreach (LTDescr d in tweens.ToArray()) if (d.Update(Time.deltaTime)) tweens.Remove(d);
    }
}
