/*
 * A singleton toast. Each toast sets the label text and restarts the fade and move tweens.
 * ToastDelay does the same after a wait in a coroutine.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;

public class UIToaster : SingletonScript<UIToaster>
{
    public UILabel toastLabel = null;
    public UISprite toastBg = null;

    public TweenAlpha toastAlpha = null;
    public TweenPosition toastPosition = null;
    public override void Awake()
    {
        base.Awake();
    }

    public void Toast(string content)
    {
        toastLabel.text = content;
        // Resetting before enabling makes a toast that is still playing start over from the
        // beginning.
        toastAlpha.ResetToBeginning();
        toastAlpha.enabled = true;
        toastPosition.ResetToBeginning();
        toastPosition.enabled = true;

    }

    public void ToastDelay(string content,float delay)
    {
        // The coroutine runs on this component, so the toast is lost if the object is disabled or
        // destroyed before the delay ends.
        StartCoroutine(ToastDelayC(content, delay));
    }
    public IEnumerator ToastDelayC(string content, float delay)
    {
        // wait for delay seconds
        yield return new WaitForSeconds(delay);
        // do toast
        Toast(content);
    }


}
