using System.Collections;
using UnityEngine;
using Jalrinor.Tutorials;

/// <summary>
/// Holds a tutorial's opening step until the game has started (the tap on the mission dialog posts
/// GameManager's GameStart), then ends it after the given time.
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
        // The GameManager comes with the game prefab after the scene has loaded, so it is looked
        // for rather than created.
        GameManager manager;
        while ((manager = Object.FindObjectOfType<GameManager>()) == null || manager.currentEvent != GameEvent.GameEventType.GameStart)
        {
            yield return null;
        }
        yield return new WaitForSeconds(time);
        tutorial.EndTutorial();
    }
}
