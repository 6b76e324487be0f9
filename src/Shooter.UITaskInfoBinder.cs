/*
 * A UI task that writes a task's localized text into two named UI objects and shows its icon only
 * when the task is finished.
 */
using Jalrinor.Excel;

public class UITaskInfoBinder : AbsShooterNormalTask
{
    public string taskNameGo = null;
    public string taskDescriptionGo = null;
    public string taskIconGo = null;
    public TaskInfo taskInfo = null;

    public UITaskInfoBinder(string taskNameGo,string taskDescriptionGo,string taskIconGo, TaskInfo taskInfo)
    {
        this.taskDescriptionGo = taskDescriptionGo;
        this.taskNameGo = taskNameGo;
        this.taskIconGo = taskIconGo;
        this.taskInfo = taskInfo;
    }

    public override void OnProccess()
    {
        // The name and the description are both looked up with the same localization key,
        // taskInfo.ID.
        NGUIRes.SetText(taskNameGo, Localization.Get(taskInfo.ID));
        NGUIRes.SetText(taskDescriptionGo, Localization.Get(taskInfo.ID));
        // The icon is touched only when an icon object name was given.
        if (taskInfo != null && string.IsNullOrEmpty(taskIconGo) == false)
        {
            if (taskInfo.IsFinished())
            {
                NGUIRes.SetEnabled(taskIconGo, true);
            }
            else
            {
                NGUIRes.SetEnabled(taskIconGo, false);

            }
        }
    }

}
