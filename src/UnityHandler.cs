using System;
using Jalrinor.Cs;

/// <summary>
/// The game's bridge from the platform: the native side sends its messages to this object by name
/// (as strings), and each one is handed on to the game through the matching delegate.
/// </summary>
public class UnityHandler : SingletonScript<UnityHandler>
{
    public enum Message
    {
        onFullScreenClosed,
    }

    public Action<Message> onHandle;
    public Action<int> onPurchaseSuccess;
    public Action<long> onGetServerTime;
    public Action<string> onClaim;

    public void OnHandle(string message)
    {
        if (onHandle != null)
        {
            onHandle((Message)Enum.Parse(typeof(Message), message));
        }
    }

    public void OnPurchaseSuccess(string id)
    {
        if (onPurchaseSuccess != null)
        {
            onPurchaseSuccess(int.Parse(id));
        }
    }

    /// <summary>
    /// The server time in seconds since 1970.
    /// </summary>
    public void OnGetServerTime(string time)
    {
        if (onGetServerTime != null)
        {
            onGetServerTime(long.Parse(time));
        }
    }

    public void OnClaim(string json)
    {
        if (onClaim != null)
        {
            onClaim(json);
        }
    }
}
