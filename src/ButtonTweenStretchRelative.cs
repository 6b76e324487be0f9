/*
 * Plays a TweenStretchRelative forward on press and in reverse on release, using the from and to
 * values it had on Awake.
 */
using UnityEngine;
using Jalrinor.Components;

public class ButtonTweenStretchRelative : MonoBehaviour
{
    private Vector2 from;
    private Vector2 to;
    private TweenStretchRelative tween;

    void Awake()
    {
        tween = ComponentHelper.Get<TweenStretchRelative>(gameObject);
        from = tween.from;
        to = tween.to;
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if (isPressed)
            {
                tween.from = from;
                tween.to = to;
            }
            else
            {
                // Swapping the cached ends, rather than the tween's current ones, keeps the
                // release direction right even after repeated presses.
                tween.from = to;
                tween.to = from;
            }
            tween.ResetToBeginning();
            tween.enabled = true;
        }
    }
}
