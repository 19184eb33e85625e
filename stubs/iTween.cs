// Small working replacement of iTween, the third-party tweening asset (no registry serves it), with
// the members the game calls: MoveTo (local y) and ScaleTo over "time" seconds of game time with the
// named easing, then the "oncomplete" method on the "oncompletetarget" object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInOutExpo,
        easeOutBack
    }

    bool scaling;
    Vector3 from;
    Vector3 to;
    float duration;
    float elapsed;
    EaseType ease;
    string onComplete;
    GameObject onCompleteTarget;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 start = target.transform.localPosition;
        Begin(target, args, false, start, new Vector3(start.x, Convert.ToSingle(args["y"]), start.z));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Begin(target, args, true, target.transform.localScale, (Vector3)args["scale"]);
    }

    // A new tween of the same kind replaces the one running on the object.
    static void Begin(GameObject target, Hashtable args, bool scaling, Vector3 from, Vector3 to)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.scaling == scaling) DestroyImmediate(running);
        var tween = target.AddComponent<iTween>();
        tween.scaling = scaling;
        tween.from = from;
        tween.to = to;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.ease = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.easeInOutExpo;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
        float eased = Ease(t);
        Vector3 now = from + (to - from) * eased;
        if (scaling) transform.localScale = now; else transform.localPosition = now;
        if (t < 1f) return;
        Destroy(this);
        if (onComplete != null && onCompleteTarget) onCompleteTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
    }

    float Ease(float t)
    {
        if (ease == EaseType.easeOutBack)
        {
            const float s = 1.70158f;
            float u = t - 1f;
            return u * u * ((s + 1f) * u + s) + 1f;
        }
        if (t <= 0f || t >= 1f) return t;
        return t < 0.5f
            ? (float)Math.Pow(2, 20 * t - 10) / 2f
            : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
    }
}
