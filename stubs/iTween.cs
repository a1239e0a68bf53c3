// Stand-in for iTween, the tweening add-on, which no registry serves: only the calls that the scripts
// make, written from them. Each tween is a behaviour on its target that moves one value linearly from
// where it is to its target over "time" seconds, after "delay", on the stand-in engine's frames.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    private string kind;
    private Hashtable args;
    private float elapsed;
    private bool begun;
    private Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // A fade sets the alpha of the object's SpriteRenderer or Text.
    public static void FadeTo(GameObject target, Hashtable args) => Add(target, "FadeTo", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "ScaleTo", args);
    public static void ScaleBy(GameObject target, Hashtable args) => Add(target, "ScaleBy", args);
    public static void MoveBy(GameObject target, Hashtable args) => Add(target, "MoveBy", args);
    public static void RotateTo(GameObject target, Hashtable args) => Add(target, "RotateTo", args);
    // Moves the object at random within "x", "y" and "z" of where it began, and ends there.
    public static void ShakePosition(GameObject target, Hashtable args) => Add(target, "ShakePosition", args);

    private static void Add(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float time = Arg("time", 1f), delay = Arg("delay", 0f);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = Target();
        }
        // Progress stays linear whatever "easetype" is given, unlike iTween, which eases by that
        // argument and uses easeOutExpo when none is passed.
        float done = time > 0f ? (elapsed - delay) / time : 1f;
        if (args["looptype"] is LoopType.pingPong)
        {
            // There and back, for good.
            done = 1f - System.Math.Abs(done % 2f - 1f);
        }
        else if (done >= 1f)
        {
            Value = to;
            gameObject.components.Remove(this);
            return;
        }
        // Each frame's shake here is drawn at the full "x", "y" and "z" size, unlike iTween, whose
        // shake shrinks as the tween runs on.
        Value = kind == "ShakePosition"
            ? from + Scale(Args(default), new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)))
            : from + (to - from) * done;
    }

    private Vector3 Target()
    {
        switch (kind)
        {
            case "FadeTo": return new Vector3(Arg("a", from.x), 0f, 0f);
            case "ScaleBy": return Scale(from, Args(new Vector3(1f, 1f, 1f)));
            case "MoveBy": return from + Args(default);
            case "ShakePosition": return from;
            default: return Args(from);
        }
    }

    private Vector3 Value
    {
        get
        {
            switch (kind)
            {
                case "FadeTo": return new Vector3(GetComponent<SpriteRenderer>()?.color.a ?? GetComponent<UnityEngine.UI.Text>()?.color.a ?? 1f, 0f, 0f);
                case "ScaleTo": case "ScaleBy": return transform.localScale;
                case "RotateTo": return transform.rotation.eulerAngles;
                default: return transform.position;
            }
        }
        set
        {
            switch (kind)
            {
                case "FadeTo":
                    var renderer = GetComponent<SpriteRenderer>();
                    var text = GetComponent<UnityEngine.UI.Text>();
                    if (renderer != null) renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, value.x);
                    if (text != null) text.color = new Color(text.color.r, text.color.g, text.color.b, value.x);
                    break;
                case "ScaleTo": case "ScaleBy": transform.localScale = value; break;
                case "RotateTo": transform.rotation = new Quaternion { eulerAngles = value }; break;
                default: transform.position = value; break;
            }
        }
    }

    private float Arg(string key, float otherwise) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;

    private Vector3 Args(Vector3 otherwise) => new Vector3(Arg("x", otherwise.x), Arg("y", otherwise.y), Arg("z", otherwise.z));

    private static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
}
