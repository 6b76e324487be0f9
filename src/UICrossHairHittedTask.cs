/*
 * Replays the crosshair hit flash by rewinding its alpha tween and enabling it.
 */
using UnityEngine;


public class UICrossHairHittedTask : AbsShooterNormalTask
{
    public override void OnProccess()
    {
        var ta = goPool.FindComponent<TweenAlpha>("crosshair_hitted");
        ta.ResetToBeginning();
        ta.enabled = true;
    }

}
