/*
 * Shows the pooled warning panel, restarts its alpha fade from the beginning, and schedules a
 * delayed callback, with delay argument 5, that disables the panel and the fade again.
 */
using Jalrinor.Tasks;

public class UIBossComingTask : AbsTask
{
    public override void Proccess(System.Action<ITask> onStart, System.Action<ITask> onFinish)
    {
        var panel = GameObjectPool.Instance.FindComponent<UIPanel>("warningpanel");
        var ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("warningpanel");
        panel.enabled = true;
        ta.ResetToBeginning();
        ta.enabled = true;
        Handler.Instance.HandleDelay(delegate
        {
            panel.enabled = false;
            ta.enabled = false;
        }, 5);
    }
}
