/*
 * A coroutine task that turns on the widget and color tween of a named pooled UI object, waits,
 * then turns them off. Exceptions are swallowed, so a missing object just skips that step.
 */
using System;
using System.Collections;

public class UIWarningTask : AbsShooterCoroutineTask
{
    public string uiName = null;
    public float time = 0;
    public UIWarningTask(string uiName, float time)
    {
        this.uiName = uiName;
        this.time = time;
    }
    public override IEnumerator OnProccess()
    {
        try
        {
            goPool.FindComponent<UIWidget>(uiName).enabled = true;
            goPool.FindComponent<TweenColor>(uiName).enabled = true;
            goPool.FindComponent<UIWidget>(uiName).enabled = true;
            goPool.FindComponent<TweenColor>(uiName).enabled = true;

        }
        catch (Exception)
        {

        }
        // WaitForSeconds uses scaled time, so while the game is paused the warning stays on.
        yield return new UnityEngine.WaitForSeconds(time);
        try
        {
            goPool.FindComponent<UIWidget>(uiName).enabled = false;
            goPool.FindComponent<TweenColor>(uiName).enabled = false;

        }
        catch (Exception)
        {

        }
    }
}
