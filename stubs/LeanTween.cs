// Small working replacement for the tween plug-in that the menus and the intro use: tweens of a
// rect's position and alpha, run by a script on a hidden object of the scene, as the plug-in does.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad, easeInCirc }

public class LTRect
{
    public float x, y, width, height, alpha = 1;
    public LTRect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public Rect rect { get { return new Rect(x, y, width, height); } }
}

public class LTDescr
{
    internal LTRect target;
    internal float time, passed;
    internal float[] from, to;
    internal bool alpha;
    LeanTweenType ease = LeanTweenType.linear;
    Action onComplete;

    public LTDescr setEase(LeanTweenType value) { ease = value; return this; }
    public LTDescr setOnComplete(Action value) { onComplete = value; return this; }

    // Moves the tween on by dt; true when it has ended.
    internal bool Advance(float dt)
    {
        passed += dt;
        float t = Math.Min(1, passed / time);
        float k = ease == LeanTweenType.easeOutQuad ? -t * (t - 2) : ease == LeanTweenType.easeInCirc ? 1 - (float)Math.Sqrt(1 - t * t) : t;
        float[] now = new float[from.Length];
        for (int i = 0; i < now.Length; i++) now[i] = from[i] + (to[i] - from[i]) * k;
        if (alpha) target.alpha = now[0];
        else { target.x = now[0]; target.y = now[1]; }
        if (t < 1) return false;
        if (onComplete != null) onComplete();
        return true;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(LTDescr tween)
    {
        if (runner == null) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        runner.tweens.Add(tween);
        return tween;
    }
    public static LTDescr move(LTRect rect, Vector2 to, float time)
    {
        return Add(new LTDescr { target = rect, time = time, from = new[] { rect.x, rect.y }, to = new[] { to.x, to.y } });
    }
    public static LTDescr alpha(LTRect rect, float to, float time)
    {
        return Add(new LTDescr { target = rect, time = time, alpha = true, from = new[] { rect.alpha }, to = new[] { to } });
    }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
            if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
    }
}
