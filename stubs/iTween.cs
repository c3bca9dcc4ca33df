// Stand-in for the iTween tweening library (not its code): MoveTo along x, with the elastic ease,
// then the oncomplete message to oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutElastic }

    float fromX, toX, duration, elapsed;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.fromX = target.transform.position.x;
        tween.toX = Convert.ToSingle(args["x"]);
        tween.duration = Convert.ToSingle(args["time"]);
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = (args["oncompletetarget"] as GameObject) ?? target;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(1f, elapsed / duration);
        Vector3 p = transform.position;
        transform.position = new Vector3(fromX + (toX - fromX) * InOutElastic(t), p.y, p.z);
        if (t >= 1f)
        {
            gameObject.components.Remove(this);
            if (onComplete != null)
            {
                onCompleteTarget.SendMessage(onComplete);
            }
        }
    }

    // Eases in and out with a decaying spring, overshooting both ends: 0 at t = 0, 1 at t = 1.
    static float InOutElastic(float t)
    {
        if (t <= 0f || t >= 1f)
        {
            return t <= 0f ? 0f : 1f;
        }
        const double period = 0.45;
        double u = 2 * t - 1;
        double wave = Math.Sin((u - period / 4) * 2 * Math.PI / period);
        return (float)(u < 0 ? -0.5 * Math.Pow(2, 10 * u) * wave : 0.5 * Math.Pow(2, -10 * u) * wave + 1);
    }
}
