/*
 * Checks how ShooterSceneParam reads scene params. A null ShooterMain param is replaced by a
 * stored MainSceneParam whose state defaults to STATE_MAIN, and another scene's name gives null. A
 * param set before a load through ShooterLoading is still the same object after the load reaches
 * ShooterMain.
 */
using Jalrinor.Scenes;
using UnityEngine;
using Xunit;

public class SceneParamTests : EngineTest
{
    [Fact]
    public void AParamLeftForAnotherSceneIsHandedOnAndTheMainMenuDefaultsToStateMain()
    {
        Jalrinor.Scenes.SceneManager.Instance.SetSceneParam("ShooterMain", null);
        MainSceneParam fallback = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
        Assert.Equal(ShooterUIManager.STATE_MAIN, fallback.uiStateName);
        Assert.Same(fallback, Jalrinor.Scenes.SceneManager.Instance.GetSceneParam("ShooterMain"));
        Assert.Null(ShooterSceneParam.GetSceneParam<MainSceneParam>("Terrain_City_2-City_1"));

        var param = new MainSceneParam { uiStateName = "STATE_LEVEL", messages = new object[] { 2 } };
        ShooterSceneParam.SetSceneParam("ShooterMain", param);
        Program.RegisterScenes();
        Host.LoadScene("LoadingFirst");
        Application.LoadLevel("ShooterLoading");
        // 0.1 s of game time is enough for the loading scene to move on to ShooterMain.
        Host.Run(0.1f);

        Assert.Equal("ShooterMain", Application.loadedLevelName);
        Assert.Same(param, ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain"));
    }
}
