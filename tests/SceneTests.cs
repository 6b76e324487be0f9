/*
 * Follows SceneManager loads through the ShooterLoading scene, using a listener that records each
 * callback together with the level loaded at that moment. One test loads a registered target and
 * checks the order start, progress, stop. The other clears targetLevelName and expects the loading
 * scene to go on to ShooterMain while keeping the param that was set before the load.
 */
using System.Collections.Generic;
using Jalrinor.Scenes;
using UnityEngine;
using Xunit;

public class SceneTests : EngineTest
{
    class Listener : ISceneListener
    {
        public readonly List<string> calls = new List<string>();
        public void OnStartLoading() { calls.Add("start " + Application.loadedLevelName); }
        public void OnProgressLoading(float progress) { calls.Add("progress " + progress); }
        public void OnStopLoading() { calls.Add("stop " + Application.loadedLevelName); }
    }

    [Fact]
    public void ALoadThroughTheLoadingSceneReportsStartProgressAndStopAndEndsInTheTarget()
    {
        Program.RegisterScenes();
        Host.LoadScene("LoadingFirst");
        Host.AddScene("Target", () => new GameObject("target"));
        var listener = new Listener();

        SceneManager.Instance.LoadLevelAsync("ShooterLoading", "Target", Handler.Instance, listener);
        // Start and the first progress report arrive at once, before any frame runs, while
        // LoadingFirst is still the loaded level.
        Assert.Equal(new[] { "start LoadingFirst", "progress 0" }, listener.calls);
        Host.Run(0.1f);

        Assert.Equal("Target", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("target"));
        // Stop comes after progress 1 and is reported while ShooterLoading is still the loaded
        // level, even though the run ends in Target.
        Assert.Equal("stop ShooterLoading", listener.calls[listener.calls.Count - 1]);
        Assert.Equal("progress 1", listener.calls[listener.calls.Count - 2]);
        Assert.True(Handler.Instance.gameObject.name == "_Handler");
    }

    [Fact]
    public void TheLoadingSceneFallsBackToItsDefaultWithoutATargetAndParamsOutliveTheLoad()
    {
        Program.RegisterScenes();
        Host.LoadScene("LoadingFirst");
        SceneManager.Instance.targetLevelName = null;
        var param = new SceneParam();
        SceneManager.Instance.SetSceneParam("ShooterMain", param);

        Application.LoadLevel("ShooterLoading");
        Host.Run(0.1f);

        Assert.Equal("ShooterMain", Application.loadedLevelName);
        Assert.Same(param, SceneManager.Instance.GetSceneParam("ShooterMain"));
        // Only the param that was set exists, and the load creates none for another scene.
        Assert.Null(SceneManager.Instance.GetSceneParam("ShooterPlaying"));
    }
}
