// Stand-in for the iTween tweening library: moves, rotates, scales and fades an object over the simulated
// clock, then sends "oncomplete" to "oncompletetarget" (the tweened object by default).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private enum Kind { Move, Rotate, Scale, Fade }

    private Kind kind;
    private Vector3 from, to;
    private bool[] axes = { true, true, true };
    private bool isLocal;
    private float time = 1f, elapsed;
    private string easeType = "easeOutExpo";
    private string onComplete;
    private GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        MoveTo(target, Hash("position", position, "time", time));

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, Clean(args));
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, Clean(args));
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, Clean(args));
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, Kind.Fade, Clean(args));

    public static void FadeTo(GameObject target, float alpha, float time) =>
        FadeTo(target, Hash("alpha", alpha, "time", time));

    /// <summary>Ends every tween of the object at once; none of their callbacks is sent.</summary>
    public static void Stop(GameObject target)
    {
        foreach (Component c in target.GetComponentsInChildren(typeof(iTween)))
            if (c.gameObject == target) Destroy(c);
    }

    private static Hashtable Clean(Hashtable args)
    {
        var clean = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int i) v = (float)i;
            else if (v is double d) v = (float)d;
            clean[((string)e.Key).ToLowerInvariant()] = v;
        }
        return clean;
    }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        foreach (Component c in target.GetComponentsInChildren(typeof(iTween)))
            if (c.gameObject == target && ((iTween)c).kind == kind) Destroy(c);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        if (args.Contains("time")) tween.time = (float)args["time"];
        if (args.Contains("easetype")) tween.easeType = (string)args["easetype"];
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
        tween.isLocal = args["islocal"] is bool b && b;
        Transform t = target.transform;
        switch (kind)
        {
            case Kind.Move:
                tween.from = t.position;
                tween.to = Target(args, "position", t.position, tween.axes);
                break;
            case Kind.Rotate:
                tween.from = tween.isLocal ? t.localEulerAngles : t.eulerAngles;
                tween.to = Target(args, "rotation", tween.from, tween.axes);
                break;
            case Kind.Scale:
                tween.from = t.localScale;
                tween.to = Target(args, "scale", t.localScale, tween.axes);
                break;
            case Kind.Fade:
                tween.from = new Vector3(Alpha(target), 0, 0);
                tween.to = new Vector3(args.Contains("alpha") ? (float)args["alpha"] : 0f, 0, 0);
                break;
        }
    }

    private static Vector3 Target(Hashtable args, string whole, Vector3 current, bool[] axes)
    {
        if (args.Contains(whole)) return (Vector3)args[whole];
        Vector3 v = current;
        axes[0] = args.Contains("x"); axes[1] = args.Contains("y"); axes[2] = args.Contains("z");
        if (axes[0]) v.x = (float)args["x"];
        if (axes[1]) v.y = (float)args["y"];
        if (axes[2]) v.z = (float)args["z"];
        return v;
    }

    private static float Alpha(GameObject target)
    {
        var sprite = target.GetComponent<SpriteRoot>();
        if (sprite != null) return sprite.alpha;
        var text = target.GetComponent<SpriteText>();
        return text != null ? text.alpha : 1f;
    }

    private float Ease(float t)
    {
        // Only "linear" and "easeInOutSine" are told apart. Every other name, including iTween's
        // other ease types, eases like easeOutExpo here.
        switch (easeType)
        {
            case "linear": return t;
            case "easeInOutSine": return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
            default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        }
    }

    private static float Lerp(float a, float b, float t) => a + (b - a) * t;

    private static float LerpAngle(float a, float b, float t)
    {
        float delta = ((b - a) % 360 + 540) % 360 - 180;
        return a + delta * t;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
        float e = t >= 1 ? 1 : Ease(t);
        Transform tr = transform;
        switch (kind)
        {
            case Kind.Move:
                Vector3 p = tr.position;
                if (axes[0]) p.x = Lerp(from.x, to.x, e);
                if (axes[1]) p.y = Lerp(from.y, to.y, e);
                if (axes[2]) p.z = Lerp(from.z, to.z, e);
                tr.position = p;
                break;
            case Kind.Rotate:
                var r = new Vector3(LerpAngle(from.x, to.x, e), LerpAngle(from.y, to.y, e), LerpAngle(from.z, to.z, e));
                if (isLocal) tr.localEulerAngles = r; else tr.eulerAngles = r;
                break;
            case Kind.Scale:
                tr.localScale = new Vector3(Lerp(from.x, to.x, e), Lerp(from.y, to.y, e), Lerp(from.z, to.z, e));
                break;
            case Kind.Fade:
                float a = Lerp(from.x, to.x, e);
                // Only the alpha of SpriteRoot and SpriteText components changes here. iTween's
                // own FadeTo fades renderer material colours, which this stub leaves alone.
                foreach (Component c in gameObject.GetComponentsInChildren(typeof(SpriteRoot))) ((SpriteRoot)c).alpha = a;
                foreach (Component c in gameObject.GetComponentsInChildren(typeof(SpriteText))) ((SpriteText)c).alpha = a;
                break;
        }
        if (t < 1) return;
        Destroy(this);
        if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
    }
}
