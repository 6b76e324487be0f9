/*
 * Tests small Unity helpers: the self-creating Handler singleton, the name-keyed GameObjectPool,
 * Handler's message, real-time delay and coroutine chaining, and DontDestroyThis, which keeps one
 * object per key across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UnityHelperTests : EngineTest
{
    [Fact]
    public void SingletonScriptCreatesItsObjectOnceAndASecondCopyDestroysItself()
    {
        Handler first = Handler.Instance;
        Assert.Equal("_Handler", first.gameObject.name);
        Assert.Same(first, Handler.Instance);

        // A second Handler is added to another object. After one frame that component is gone, but
        // its object stays.
        Handler second = new GameObject("other").AddComponent<Handler>();
        Host.Frame();

        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // detect.
        Assert.True(second == null);
        Assert.NotNull(GameObject.Find("other"));
        Assert.Same(first, Handler.Instance);
    }

    [Fact]
    public void GameObjectPoolFindsRegisteredObjectsByNameAndAddsMissingComponents()
    {
        GameObject panel = new GameObject("mainmenu_01panel");
        panel.AddComponent<GameObjectPoolRegister>();

        Assert.Same(panel, GameObjectPool.Instance.Find("mainmenu_01panel"));
        Assert.Null(GameObjectPool.Instance.Find("missing"));
        // The panel had no Handler, so FindComponent must add the one it returns.
        Handler handler = GameObjectPool.Instance.FindComponent<Handler>("mainmenu_01panel");
        Assert.Same(handler, panel.GetComponent<Handler>());

        GameObjectPool.Instance.Remove(panel);
        Assert.Null(GameObjectPool.Instance.Find("mainmenu_01panel"));
    }

    [Fact]
    public void HandlerRunsNowAfterARealTimeDelayWhilePausedAndChainsCoroutines()
    {
        var calls = new List<string>();
        Handler.Instance.AddHandleAction(7, m => calls.Add("what " + m.message));
        Handler.Instance.SendMessage(new Handler.Message { what = 7, message = "now" });
        // Nothing is registered for 8, so this call adds nothing to calls.
        Handler.Instance.SendMessage(8);
        Assert.Equal(new[] { "what now" }, calls);

        Time.timeScale = 0f;
        // Time is frozen, yet the delay fires between 0.4 s and 0.6 s, so it counts real time.
        Handler.Instance.HandleDelay(m => calls.Add("delayed"), 0.5f);
        Host.Run(0.4f);
        Assert.DoesNotContain("delayed", calls);
        Host.Run(0.2f);
        Assert.Contains("delayed", calls);
        Time.timeScale = 1f;

        // The coroutines run in turn. a waits 0.3 s, so it has not ended at 0.2 s. Only after a
        // ends does b start and end.
        Handler.Instance.Handle(Step(calls, "a", 0.3f), Step(calls, "b", 0f));
        Assert.Equal("a start", calls[calls.Count - 1]);
        Host.Run(0.2f);
        Assert.Equal("a start", calls[calls.Count - 1]);
        Host.Run(0.2f);
        Assert.Equal(new[] { "a start", "a end", "b start", "b end" }, calls.GetRange(calls.Count - 4, 4));
    }

    static IEnumerator Step(List<string> calls, string name, float seconds)
    {
        calls.Add(name + " start");
        yield return new WaitForSeconds(seconds);
        calls.Add(name + " end");
    }

    [Fact]
    public void DontDestroyThisKeepsOneObjectPerKeyAcrossSceneLoads()
    {
        // Both scenes create an object under the key "music". Loading "second" must destroy its
        // copy and keep the object from "first".
        Host.AddScene("first", () => NewKept("kept"));
        Host.AddScene("second", () => NewKept("copy"));
        Host.LoadScene("first");
        Host.AddScene("third", () => new GameObject("plain"));
        GameObject kept = GameObject.Find("kept");

        Application.LoadLevel("second");
        Host.Frame();
        Host.Frame();
        Assert.True(kept != null);
        Assert.Null(GameObject.Find("copy"));

        // Index 2 is the third scene added, "third".
        Application.LoadLevel(2);
        Host.Frame();
        Assert.NotNull(GameObject.Find("plain"));
        Assert.True(kept != null);
        Object.DestroyImmediate(kept);
        // Destroying the kept object frees its key.
        Assert.False(DontDestroyThis.caches.ContainsKey("music"));
    }

    static void NewKept(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<DontDestroyThis>().key = "music";
    }
}
