using System.Collections;
using UnityEngine;

/// <summary>
/// Sample step sequences for TestBehaviorTree, one for each kind of wait a coroutine can yield.
/// </summary>
public class TestEnumerator
{
    /// <summary>
    /// Waits the given number of frames.
    /// </summary>
    public IEnumerator Test1(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Waits the given number of seconds of game time.
    /// </summary>
    public IEnumerator Test2(int seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

    /// <summary>
    /// Waits for a one-frame coroutine run by the tree's own behaviour.
    /// </summary>
    public IEnumerator Test3(TestBehaviorTree tree)
    {
        yield return tree.StartCoroutine(Test1(1));
    }
}
