// Stand-in for the iTween plug-in: every tween sets its end value at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInCirc, easeOutCirc }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>
    /// Sets the scale at once, unlike iTween, which animates over time.
    /// </summary>
    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        target.transform.localScale = scale;
    }

    // Takes "x", "y" and "z"; the others are left as they are.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 s = target.transform.localScale;
        target.transform.localScale = new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), Get(args, "z", s.z));
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        target.transform.position = position;
    }

    public static void MoveBy(GameObject target, Vector3 amount, float time)
    {
        target.transform.position += amount;
    }

    static float Get(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }
}
