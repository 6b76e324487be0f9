using System.Collections;
using UnityEngine;
using Jalrinor.Tutorials;

/// <summary>
/// Holds a tutorial's opening step while the mission starts, then ends it after the given time.
/// </summary>
public class WaitStartTask : AbsShooterCoroutineTask
{
    private AbsTutorial tutorial;
    private float time;

    public WaitStartTask(AbsTutorial tutorial, float time)
    {
        this.tutorial = tutorial;
        this.time = time;
    }

    public override IEnumerator OnProccess()
    {
        yield return new WaitForSeconds(time);
        tutorial.EndTutorial();
    }
}
