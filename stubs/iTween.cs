// Replacement of the iTween tween library. Each tween is a behaviour on its object, run by the engine loop;
// every ease type moves linearly (the curve is only a look). Keys are case-insensitive.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeOutBack, easeOutElastic, easeInOutElastic }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Vector3 from, to;
    float duration, elapsed;
    bool local, paused;
    LoopType loopType;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool isLocal = args["islocal"] is bool b && b;
        var now = isLocal ? target.transform.localPosition : target.transform.position;
        Launch(target, args, "move", now, Goal(args, "position", now), isLocal);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var now = target.transform.localScale;
        Launch(target, args, "scale", now, Goal(args, "scale", now), false);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        var now = target.transform.localEulerAngles;
        Launch(target, args, "rotate", now, Goal(args, "rotation", now), false);
    }

    // By whole turns.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        var now = target.transform.localEulerAngles;
        Launch(target, args, "rotate", now, now + Goal(args, "amount", Vector3.zero) * 360f, false);
    }

    // Shakes by up to amount, and ends where it started.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, args, "shake", target.transform.position, (Vector3)args["amount"], false);
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
            Destroy(tween);
    }

    public static void Pause(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
            tween.paused = true;
    }

    public static void Resume(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
            tween.paused = false;
    }

    static Vector3 Goal(Hashtable args, string key, Vector3 now)
    {
        // A Transform passed as the goal fails the cast here, while iTween accepts a Transform as
        // well as a Vector3.
        if (args.ContainsKey(key))
            return (Vector3)args[key];
        return new Vector3(Number(args, "x", now.x), Number(args, "y", now.y), Number(args, "z", now.z));
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    // A new tween of the same kind on an object replaces the running one.
    static void Launch(GameObject target, Hashtable args, string kind, Vector3 from, Vector3 to, bool isLocal)
    {
        foreach (var running in target.GetComponents<iTween>())
            if (running.kind == kind)
                Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = to;
        tween.local = isLocal;
        // Keys this stub does not read, such as delay, are ignored, whereas iTween waits out a
        // delay before starting.
        float speed = Number(args, "speed", 0);
        tween.duration = speed > 0 ? Vector3.Distance(from, to) / speed : Number(args, "time", 1f);
        // A loop type given as a string falls back to none here, while iTween also parses it from
        // a string.
        tween.loopType = args["looptype"] is LoopType loop ? loop : LoopType.none;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        if (paused)
            return;
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
        Apply(t);
        if (t < 1f)
            return;
        if (loopType == LoopType.none)
        {
            Destroy(this);
            if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget)
                onCompleteTarget.SendMessage(onComplete);
            return;
        }
        elapsed = 0;
        if (loopType == LoopType.pingPong)
        {
            var back = from;
            from = to;
            to = back;
        }
    }

    void Apply(float t)
    {
        var value = Vector3.Lerp(from, to, t);
        if (kind == "move" && local)
            transform.localPosition = value;
        else if (kind == "move")
            transform.position = value;
        else if (kind == "scale")
            transform.localScale = value;
        else if (kind == "rotate")
            transform.localEulerAngles = value;
        else
            transform.position = from + new Vector3(Random.Range(-to.x, to.x), Random.Range(-to.y, to.y), Random.Range(-to.z, to.z)) * (1 - t);
    }
}
