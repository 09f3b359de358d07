// A small working replacement of iTween, written from this game's calls, not iTween's own code.
// Each call adds a tween to the target that takes its position, scale or rotation from where it
// stands to the goal in "time" seconds along the eased curve, then sends "oncomplete" and goes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutElastic }

    string kind;
    bool local;
    Vector3 from, to;
    float time, elapsed;
    EaseType ease;
    Hashtable args;

    // Keys are read whatever their case.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.local = args["islocal"] is true;
        tween.from = tween.current;
        tween.to = args["position"] is Vector3 goal ? goal : tween.from;
        if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        object ease = args["easetype"];
        // Without an easetype this stub moves linearly; iTween defaults to easeOutExpo.
        tween.ease = ease is string name ? Enum.Parse<EaseType>(name) : ease is EaseType type ? type : EaseType.linear;
    }

    Vector3 current
    {
        get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localEulerAngles
            : local ? transform.localPosition : transform.position;
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate") transform.localEulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < time - 1e-4f)
        {
            current = from + (to - from) * Eased(elapsed / time);
            return;
        }
        current = to;
        Engine.Show($"{gameObject.name} arrives at {to}" + (kind == "move" ? "" : " (" + kind + ")"));
        Destroy(this);
        if (args["oncomplete"] is string message)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message, null);
    }

    float Eased(float t)
    {
        if (ease == EaseType.linear) return t;
        // Elastic in and out: a swing that grows on the way out of 0 and dies down on the way into 1.
        double u = 2 * t - 1, period = 0.45, wave = Math.Sin((u - period / 4) * 2 * Math.PI / period);
        return (float)(u < 0 ? -0.5 * Math.Pow(2, 10 * u) * wave : 0.5 * Math.Pow(2, -10 * u) * wave + 1);
    }
}
