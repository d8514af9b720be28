// Small working replacement for the GoKit tween library (not its code): only the calls the game makes.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, BackInStrong, BackOutStrong }

public class Go : MonoBehaviour
{
    public static GoEaseType defaultEaseType = GoEaseType.Linear;
    static Go instance;
    static List<Func<float, bool>> tweens = new List<Func<float, bool>>();

    // Moves a value from start to end over duration seconds of game time, eased by the ease current now.
    internal static void To(Vector3 start, Action<Vector3> set, float duration, Vector3 end)
    {
        if (instance == null)
        {
            GameObject holder = new GameObject("Go");
            DontDestroyOnLoad(holder);
            instance = holder.AddComponent<Go>();
        }
        GoEaseType ease = defaultEaseType;
        float elapsed = 0;
        tweens.Add(deltaTime =>
        {
            elapsed += deltaTime;
            bool done = elapsed >= duration;
            set(done ? end : start + (end - start) * Ease(ease, elapsed / duration));
            return done;
        });
    }

    static float Ease(GoEaseType ease, float t)
    {
        const float overshoot = 2.5f;
        switch (ease)
        {
            case GoEaseType.BackInStrong:
                return t * t * ((overshoot + 1) * t - overshoot);
            case GoEaseType.BackOutStrong:
                t -= 1;
                return t * t * ((overshoot + 1) * t + overshoot) + 1;
            default:
                return t;
        }
    }

    void Update()
    {
        tweens.RemoveAll(tween => tween(Time.deltaTime));
    }
}

public static class GoTransformExtensions
{
    public static void localPositionTo(this Transform transform, float duration, Vector3 end)
    {
        Go.To(transform.localPosition, value => transform.localPosition = value, duration, end);
    }

    public static void positionTo(this Transform transform, float duration, Vector3 end)
    {
        Go.To(transform.position, value => transform.position = value, duration, end);
    }

    public static void scaleTo(this Transform transform, float duration, Vector3 end)
    {
        Go.To(transform.localScale, value => transform.localScale = value, duration, end);
    }
}
