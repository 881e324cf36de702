// Plain stand-in for iTween: Hash, MoveTo, ScaleTo, RotateTo and Stop as the game's scripts call them.
// Each tween is a component on its object, advanced every frame by the stand-in engine.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInBack, easeOutBack, easeOutBounce }

    string kind;
    Hashtable args;
    float elapsed;
    bool begun;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    // Ends all tweens of the object, without their oncomplete.
    public static void Stop(GameObject target) => End(target, null);

    static void End(GameObject target, string kind)
    {
        foreach (var t in target.components.OfType<iTween>().Where(t => kind == null || t.kind == kind).ToList())
        {
            t.enabled = false;
            Destroy(t);
        }
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        End(target, kind);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.Advance(0);
    }

    void Update() => Advance(Engine.Step);

    void Advance(float dt)
    {
        elapsed += dt;
        float delay = Number("delay", 0), time = Number("time", 1);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            // Only the x, y and z keys set the target here; a "position", "scale" or "rotation"
            // Vector3, which iTween also accepts, is ignored in this stub.
            to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
        }
        float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
        // The easetype value is cast straight to EaseType, so a name given as a string throws in
        // this stub, while iTween parses it; a missing easetype gives linear here, where iTween
        // defaults to easeOutExpo.
        Value = p >= 1 ? to : from + (to - from) * Ease((EaseType)(args["easetype"] ?? EaseType.linear), p);
        if (p < 1) return;
        enabled = false;
        Destroy(this);
        var message = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(message)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    Vector3 Value
    {
        get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localEulerAngles
            : true.Equals(args["islocal"]) ? transform.localPosition : transform.position;
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate") transform.localEulerAngles = value;
            else if (true.Equals(args["islocal"])) transform.localPosition = value;
            else transform.position = value;
        }
    }

    static readonly float[] Lands = { 0.36f, 0.73f, 0.91f, 1f };

    static float Ease(EaseType ease, float t)
    {
        const float back = 1.70158f;
        switch (ease)
        {
            case EaseType.spring:
                return 1 - (float)(Math.Cos(t * Math.PI * 4.5) * Math.Exp(-6 * t));
            case EaseType.easeInBack:
                return t * t * ((back + 1) * t - back);
            case EaseType.easeOutBack:
                t -= 1;
                return t * t * ((back + 1) * t + back) + 1;
            case EaseType.easeOutBounce:
                // A drop onto the end, then bounces of a quarter of the height before each.
                if (t < Lands[0]) return t * t / (Lands[0] * Lands[0]);
                int k = 1;
                while (t > Lands[k]) k++;
                float half = (Lands[k] - Lands[k - 1]) / 2, d = (t - Lands[k - 1] - half) / half;
                return 1 - (float)Math.Pow(0.25, k) * (1 - d * d);
            default:
                return t;
        }
    }
}
