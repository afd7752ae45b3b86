// Stand-in for iTween, in the game's own variant with the nested PARAM_LIST keys beside the usual string keys.
// Each tween is a component on its target that moves, scales or turns the transform over (scaled) time, with
// delay, easing and looping, through the engine's frame loop.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuad, easeOutCubic, easeOutExpo, easeInBack, easeOutBack, easeOutBounce }
    public enum LoopType { none, loop, pingPong }

    public static class PARAM_LIST
    {
        public const string X = "x", Y = "y", Z = "z", TIME = "time", DELAY = "delay", EASE_TYPE = "easetype", ROOP_TYPE = "looptype";
    }

    enum Kind { Move, Scale, Rotate, Shake }

    Kind kind;
    bool isLocal;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;
    Vector3 from, to;
    Vector3[] path;
    bool running, reverse;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, false); }
    public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true, false); }
    public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, true); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake, false, false); }

    static float Num(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    /// <summary>
    /// Only islocal, time, delay, easetype, looptype, path, x, y and z are read here, so keys
    /// iTween honours such as oncomplete callbacks or speed have no effect.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, Kind kind, bool fromMode, bool add)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        t.time = Num(args, "time", 1f);
        t.delay = Num(args, "delay", 0f);
        t.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        t.path = args["path"] as Vector3[];
        t.args = args;
        t.fromMode = fromMode;
        t.add = add;
        if (t.delay <= 0f) t.Begin();
    }

    Hashtable args;
    bool fromMode, add;

    Vector3 Current
    {
        get
        {
            Transform tr = transform;
            if (kind == Kind.Scale) return tr.localScale;
            if (kind == Kind.Move) return isLocal ? tr.localPosition : tr.position;
            return isLocal ? tr.localEulerAngles : tr.eulerAngles;
        }
        set
        {
            Transform tr = transform;
            if (kind == Kind.Scale) tr.localScale = value;
            else if (kind == Kind.Move) { if (isLocal) tr.localPosition = value; else tr.position = value; }
            else if (isLocal) tr.localEulerAngles = value; else tr.eulerAngles = value;
        }
    }

    void Begin()
    {
        running = true;
        foreach (iTween other in GetComponents<iTween>().Where(o => o != this && o.running && o.kind == kind)) Destroy(other);
        Vector3 now = Current;
        if (path != null) { from = now; to = path[path.Length - 1]; }
        else if (kind == Kind.Shake) { from = now; to = new Vector3(Num(args, "x", 0f), Num(args, "y", 0f), Num(args, "z", 0f)); }
        else if (add) { from = now; to = now + new Vector3(Num(args, "x", 0f), Num(args, "y", 0f), Num(args, "z", 0f)); }
        else
        {
            Vector3 target = new Vector3(Num(args, "x", now.x), Num(args, "y", now.y), Num(args, "z", now.z));
            if (kind == Kind.Rotate && !add)
                for (int i = 0; i < 3; i++) target[i] = now[i] + Mathf.Repeat(target[i] - now[i] + 180f, 360f) - 180f;
            if (fromMode) { from = target; to = now; Current = from; } else { from = now; to = target; }
        }
        Apply(0f);
    }

    void Update()
    {
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay <= 0f) Begin();
            return;
        }
        elapsed += Time.deltaTime;
        float p = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
        Apply(reverse ? 1f - p : p);
        if (p < 1f) return;
        if (loop == LoopType.none) { Destroy(this); return; }
        elapsed = 0f;
        if (loop == LoopType.pingPong) reverse = !reverse;
    }

    void Apply(float p)
    {
        if (kind == Kind.Shake)
        {
            float fade = 1f - p;
            Current = p >= 1f ? from : from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * to.x, UnityEngine.Random.Range(-1f, 1f) * to.y, UnityEngine.Random.Range(-1f, 1f) * to.z) * fade;
            return;
        }
        float e = Ease(ease, p);
        if (path != null) { Current = OnPath(e); return; }
        Current = from + (to - from) * e;
    }

    // The points of the path, walked at an even speed from the start.
    Vector3 OnPath(float e)
    {
        // The path is walked as straight segments from point to point, whereas iTween bends a path
        // into a smooth curve through its points.
        Vector3[] pts = new[] { from }.Concat(path).ToArray();
        float total = 0f;
        for (int i = 1; i < pts.Length; i++) total += Vector3.Distance(pts[i - 1], pts[i]);
        float d = e * total;
        for (int i = 1; i < pts.Length; i++)
        {
            float seg = Vector3.Distance(pts[i - 1], pts[i]);
            if (d <= seg && seg > 0f) return pts[i - 1] + (pts[i] - pts[i - 1]) * (d / seg);
            d -= seg;
        }
        return pts[pts.Length - 1];
    }

    static float Ease(EaseType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeOutCubic: { float u = t - 1f; return u * u * u + 1f; }
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10f * t);
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
            case EaseType.easeOutBounce:
                if (t < 1f / 2.75f) return 7.5625f * t * t;
                if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            default: return t;
        }
    }
}
