// Plain stand-ins for the third-party code the game calls: the LeanTween tween library, the Transition
// components, the Kidoz and ConsoliAds ad SDKs, GoogleAnalyticsV4, and the billing store
// (UnityEngine.Purchasing) that answers unpaid. Written for this build; none of them is the real thing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>One tween: after its delay the object moves/scales/turns linearly and holds the end value after the time.</summary>
public class LTDescr
{
    internal enum Kind { Move, Scale, RotateAround }
    internal GameObject target;
    internal Kind kind;
    internal Vector3 from, to, axis;
    internal float time, delay, elapsed, angle, turned;
    internal int repeat = 1;
    internal bool begun;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }

    /// <summary>Advances by dt; true when the tween has finished.</summary>
    internal bool Advance(float dt)
    {
        if (target == null) return true;
        if (delay > 0) { delay -= dt; if (delay > Engine.Eps) return false; dt = Math.Max(0, -delay); delay = 0; }
        var t = target.transform;
        if (!begun) { begun = true; from = kind == Kind.Move ? t.position : kind == Kind.Scale ? t.localScale : Vector3.zero; turned = 0; }
        elapsed += dt;
        float k = time <= 0 || elapsed + Engine.Eps >= time ? 1f : Mathf.Clamp01(elapsed / time);
        switch (kind)
        {
            case Kind.Move: t.position = Vector3.Lerp(from, to, k); break;
            case Kind.Scale: t.localScale = Vector3.Lerp(from, to, k); break;
            case Kind.RotateAround:
                float step = angle * k - turned; turned += step;
                t.localRotation = Quaternion.AngleAxis(step, axis) * t.localRotation; break;
        }
        if (k < 1f) return false;
        if (repeat < 0 || --repeat > 0) { elapsed = 0; begun = false; if (kind != Kind.RotateAround) SetBack(); return false; }
        return true;
    }
    void SetBack()
    {
        if (kind == Kind.Move) target.transform.position = from; else if (kind == Kind.Scale) target.transform.localScale = from;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LTDescr Add(GameObject go, LTDescr.Kind kind, Vector3 to, float time)
    {
        if (go == null) Debug.LogError("LeanTween: no object to tween");
        var d = new LTDescr { target = go, kind = kind, to = to, time = time };
        if (go != null) tweens.Add(d);
        return d;
    }
    public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(gameObject, LTDescr.Kind.Move, to, time);
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => Add(gameObject, LTDescr.Kind.Scale, to, time);
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        var d = Add(gameObject, LTDescr.Kind.RotateAround, Vector3.zero, time);
        d.axis = axis; d.angle = add;
        return d;
    }
    internal static void Tick()
    {
        foreach (var d in tweens.ToList())
        {
            if (d.target == null) { tweens.Remove(d); continue; }
            if (!d.Advance(Time.deltaTime)) continue;
            tweens.Remove(d);
            if (d.onComplete != null) Engine.Guard(d.onComplete);
        }
    }
    internal static void Clear() => tweens.Clear();
}

/// <summary>Transition components (visual only here): playForward/playReverse record and print the direction.</summary>
public abstract class Transition : MonoBehaviour
{
    public string played = "";
    public void playForward() => Play("forward");
    public void playReverse() => Play("reverse");
    // Played again the same way, a transition stays where it is: only a change is printed.
    void Play(string way) { if (played != way) Player.Print("transition: " + name + " " + GetType().Name + " " + way); played = way; }
}
public class TransitionMove : Transition { }
public class TransitionScale : Transition { }
public class TransitionAlpha : Transition { }

namespace KidozSDK
{
    /// <summary>Kidoz ads: nothing is ever loaded here.</summary>
    public static class Kidoz
    {
        public static bool getIsInterstitialLoaded() => false;
        public static bool getIsRewardedLoaded() => false;
        public static void showInterstitial() => Player.Print("ad: kidoz interstitial (none loaded)");
        public static void showRewarded() => Player.Print("ad: kidoz rewarded video (none loaded)");
    }
}

public static class CAS_Interstitial
{
    public const int INTERSTITIAL_MEDIATION_FAN = 0;
}

/// <summary>ConsoliAds: shows print a line; a rewarded video raises its completion event when it ends (end of frame).</summary>
public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();
    public static event Action onRewardedVideoAdCompletedEvent;
    public void ShowInterstitial(int sceneIndex) => Player.Print("ad: interstitial shown (slot " + sceneIndex + ")");
    public void ShowRewardedVideo(int sceneIndex)
    {
        Player.Print("ad: rewarded video shown (slot " + sceneIndex + ")");
        Engine.AtEndOfFrame(() => onRewardedVideoAdCompletedEvent?.Invoke());
    }
    internal static void Reset() => onRewardedVideoAdCompletedEvent = null;
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() => Player.Print("analytics: session started");
    public void LogScreen(string title) => Player.Print("analytics: screen " + title);
}

namespace UnityEngine.Purchasing
{
    /// <summary>Billing stand-in: prints the request and answers paid only when a test sets answersPaid.</summary>
    public static class BillingStore
    {
        public static bool answersPaid;
        public static void Purchase(string productId, Action<string, bool> onResult)
        {
            Player.Print("store: purchase " + productId + " -> " + (answersPaid ? "paid" : "not paid"));
            onResult?.Invoke(productId, answersPaid);
        }
        public static void Restore(Action<string, bool> onResult)
        {
            Player.Print("store: restore purchases -> " + (answersPaid ? "remove_ads paid" : "nothing paid"));
            onResult?.Invoke("remove_ads", answersPaid);
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Unity Ads: only here so the game's using compiles.</summary>
    public static class Advertisement { }
}

namespace UnityEngine
{
    internal static class ThirdPartyHost
    {
        internal static void Reset() { ConsoliAds.Reset(); Purchasing.BillingStore.answersPaid = false; }
    }
}
