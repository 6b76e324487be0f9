/*
 * Forwards game requests for ads, purchases, ratings, quests, notifications and device values to
 * methods on the Android current activity. Every method follows the same steps: create an
 * AndroidJavaClass for com.unity3d.player.UnityPlayer, read its static currentActivity, and invoke
 * a Java method by name, passing boxed arguments where needed. No state is kept between calls, so
 * each call makes a new Java class handle and the methods can be called in any order. Any
 * exception is passed to Log.D and swallowed, and methods that return a value then fall back to a
 * fixed result.
 */
using static Dev;
using UnityEngine;

public class Platform
{
    /// <summary>
    /// These are plain int codes rather than an enum, so nothing limits an int argument to these
    /// three values, and no method in this class reads them.
    /// </summary>
    public static int LAND_BOTTOM = 1;
    public static int LAND_BOTTOM_LEFT = 2;
    public static int LAND_TOP_RIGHT = 3;

    /// <summary>
    /// The call is fire-and-forget: the Java side's outcome is not reported back, and a failure
    /// only reaches the log.
    /// </summary>
    public static void ClearNotification()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("clearNotification");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// On failure the result is string.Empty, so callers cannot tell a failed call from an activity
    /// that returned an empty path.
    /// </summary>
    public static string GetStorageRoot()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity").Call<string>("getStorageRoot");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
        return string.Empty;
    }

    /// <summary>
    /// Despite the name, this returns nothing, and whatever the Java getTime method produces is not
    /// read here.
    /// </summary>
    public static void GetTime()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("getTime");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// The fallback is the fixed string "Test", so every run where the Java call fails gets the
    /// same identifier.
    /// </summary>
    public static string GetUuid()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity").Call<string>("getUuid");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
        return "Test";
    }

    public static void HideAds()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("hideAds");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    public static void HideExitAds()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("hideExitAds");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    public static void HideFeatureview()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("hideFeatureview");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// The C# name has an extra "Is", but the Java method invoked is isFullScreenShowing, so a
    /// rename on either side must keep the string in step.
    /// </summary>
    public static bool IsFullScreenIsShowing()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isFullScreenShowing");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
        return false;
    }

    public static bool IsFullScreenSmallIsReady()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isFullScreenSmallIsReady");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
        return false;
    }

    public static bool IsFullScreenSmallIsShowing()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isFullScreenSmallIsShowing");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
        return false;
    }

    /// <summary>
    /// Unlike the other bool queries, failure returns true, so a check that throws reports the
    /// network as available.
    /// </summary>
    public static bool IsNetworkOk()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                return activity.Call<bool>("isNetworkOk");
            }
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
        return true;
    }

    public static void MoreGames()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("moreGames");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// The id is boxed into an object array and sent as the single argument of the Java purchase
    /// method, so the Java side must accept one int.
    /// </summary>
    public static void Purchase(int id)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            object[] args = { id };
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("purchase", args);
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// packageName is forwarded unchanged as the one argument of the Java rate method, with no
    /// check made here.
    /// </summary>
    public static void Rate(string packageName)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            object[] args = { packageName };
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("rate", args);
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// ShowAds pairs with HideAds, but each call is independent, so showing twice or hiding when
    /// nothing is shown is left to the Java side.
    /// </summary>
    public static void ShowAds()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showAds");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    public static void ShowExitAds()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showExitAds");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    public static void ShowFeatureview()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showFeatureview");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// type is sent unchecked as the single int argument of showFeatureviewRect.
    /// </summary>
    public static void ShowFeatureviewRect(int type)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            object[] args = { type };
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showFeatureviewRect",args);
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    public static void ShowQuests()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showQuests");
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// Argument order matters: the array sends eventId first and incr second, so the Java method
    /// must take a string and then an int.
    /// </summary>
    public static void UpdateQuest(string eventId, int incr)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            object[] args = { eventId, incr };
            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("updateQuest", args);
        }
        catch (System.Exception e)
        {
            Log.D(e);
        }
    }
}
