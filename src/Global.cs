/*
 * Singleton that starts a coroutine in Awake which adds one to GameContext.st_time_played after
 * every sixty seconds of scaled game time.
 */
using System.Collections;

using UnityEngine;

using Jalrinor.Cs;

public class Global : SingletonScript<Global>
{

    public override void Awake()
    {
        base.Awake();

        StartCoroutine(UpdatePlayTime());
    }


    private IEnumerator UpdatePlayTime()
    {
        while (true)
        {
            // WaitForSeconds follows Time.timeScale, so time spent at a zero time scale is not
            // counted.
            yield return new WaitForSeconds(60f);

            GameContext context = Singleton<GameContext>.Instance;

            context.st_time_played++;
        }
    }
}
