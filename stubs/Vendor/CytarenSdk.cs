// Stand-in for the vendor's billing and ads SDK (CytarenSdk, SDKUnityCallbackListener); billing and
// ad services are not rebuilt. It answers unpaid: a purchase never succeeds, an interstitial shows
// nothing and a rewarded video is never completed. The rewarded-video cooldown runs on real time.
using System;
using UnityEngine;

public class CytarenSdk
{
    /// <summary>How long after a watched video the next one is offered.</summary>
    const float COOLDOWN_SECONDS = 600f;

    static float lastWatchTime = float.NegativeInfinity;

    public static CytarenSdk Instance { get; } = new CytarenSdk();

    /// <summary>No store is reached: OnPaySuccess is never raised.</summary>
    public void PayFor(string productId)
    {
        Debug.Log("CytarenSdk: " + productId + " is not paid, no store on this machine");
    }

    /// <summary>No ad service: the request is logged and nothing is shown.</summary>
    public void ShowInterstitial()
    {
        Debug.Log("CytarenSdk: interstitial asked for, no ad service on this machine");
    }

    /// <summary>No video is shown, so onCompleted is never called.</summary>
    public static void PlayVideo(Action onCompleted)
    {
    }

    public static string GetProductIdentifier(string id)
    {
        return id;
    }

    public static void SetLastWatchTime()
    {
        lastWatchTime = Time.realtimeSinceStartup;
    }

    static float Remaining { get { return lastWatchTime + COOLDOWN_SECONDS - Time.realtimeSinceStartup; } }

    public static bool IsCoolingDownOver()
    {
        return Remaining <= 0f;
    }

    /// <summary>The time left as minutes:seconds.</summary>
    public static string GetCoolingDownTime()
    {
        TimeSpan left = TimeSpan.FromSeconds(Math.Ceiling(Math.Max(0f, Remaining)));
        return string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
    }
}

public static class SDKUnityCallbackListener
{
    /// <summary>Raised by the store with the product id when a payment succeeds; this machine has no store.</summary>
    public static Action<string> OnPaySuccess;
}
