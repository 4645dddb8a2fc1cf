// Replacement of the LeanTween tween library: each call tweens an object from where it is to the
// target over the time; a hidden runner object that survives scene loads drives the tweens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    internal GameObject target;
    internal float time, delay, passed;
    internal bool ignoreTimeScale, begun;
    internal Func<Action<float>> begin;
    internal Action<float> apply;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { ignoreTimeScale = useUnScaledTime; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static Runner runner;

    class Runner : MonoBehaviour
    {
        void Update() { LeanTween.Update(); }
    }

    static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
    {
        if (runner == null)
        {
            tweens.Clear();
            GameObject go = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<Runner>();
        }
        LTDescr d = new LTDescr { target = target, time = time, begin = begin };
        tweens.Add(d);
        return d;
    }

    static void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            if (d.target == null) { tweens.Remove(d); continue; }
            float dt = d.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (d.delay > 0) { d.delay -= dt; continue; }
            if (!d.begun) { d.begun = true; d.apply = d.begin(); }
            d.passed += dt;
            float t = d.time <= 0 ? 1f : Mathf.Clamp01(d.passed / d.time);
            d.apply(t);
            if (t < 1f) continue;
            tweens.Remove(d);
            if (d.onComplete != null) d.onComplete();
        }
    }

    /// <summary>Drops the object's tweens without completing them.</summary>
    public static void cancel(GameObject go) { tweens.RemoveAll(d => d.target == go); }

    static Func<Action<float>> Local(GameObject go, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to)
    {
        return () =>
        {
            Vector3 from = get();
            Vector3 end = to(from);
            return t => set(Vector3.LerpUnclamped(from, end, t));
        };
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.localScale, v => go.transform.localScale = v, from => to));
    }

    public static LTDescr scaleY(GameObject go, float to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.localScale, v => go.transform.localScale = v, from => new Vector3(from.x, to, from.z)));
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.localPosition, v => go.transform.localPosition = v, from => to));
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.localPosition, v => go.transform.localPosition = v, from => new Vector3(from.x, to, from.z)));
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.position, v => go.transform.position = v, from => to));
    }

    /// <summary>
    /// This moves the object's world position, unlike LeanTween, whose RectTransform moveY tweens
    /// the anchored position.
    /// </summary>
    public static LTDescr moveY(RectTransform rect, float to, float time)
    {
        GameObject go = rect.gameObject;
        return Add(go, time, Local(go, () => go.transform.position, v => go.transform.position = v, from => new Vector3(from.x, to, from.z)));
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, from => to));
    }

    public static LTDescr rotateY(GameObject go, float to, float time)
    {
        return Add(go, time, Local(go, () => go.transform.localEulerAngles, v => go.transform.localEulerAngles = v, from => new Vector3(from.x, to, from.z)));
    }

    public static LTDescr alpha(RectTransform rect, float to, float time)
    {
        Graphic g = rect.GetComponent<Graphic>();
        return Add(rect.gameObject, time, () =>
        {
            float from = g == null ? 1f : g.color.a;
            return t => { if (g != null) g.color = new Color(g.color.r, g.color.g, g.color.b, from + (to - from) * t); };
        });
    }

    public static LTDescr colorText(RectTransform rect, Color to, float time)
    {
        Text text = rect.GetComponent<Text>();
        return Add(rect.gameObject, time, () =>
        {
            Color from = text.color;
            return t => text.color = Color.Lerp(from, to, t);
        });
    }
}
