using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalrinor.Excel;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens and adapters of issue 7, driven in the main menu scene with the few named widgets
/// each path looks up made by the test.
/// </summary>
public class Issue7Tests : DataTest
{
    static GameObject Widget(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    static void ClearClickTime()
    {
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
    }

    void MainScene()
    {
        ClearClickTime();
        ShooterUIManager.IS_WITH_ANIMATION = false;
        Context.tutorials_all = false;
        Start();
        Host.LoadScene("ShooterMain");
        Host.Run(0.6f);
    }

    [Fact]
    public void LevelSelectPagesBetweenMissionGroupsAndOpensOnlyAnUnlockedMission()
    {
        Jalrinor.Scenes.SceneManager.Instance.SetSceneParam("ShooterPlaying", null);
        MainScene();
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        MissionGroupAdapter groups = ui.AddComponent<MissionGroupAdapter>();
        MissionInfoAdapter missions = ui.AddComponent<MissionInfoAdapter>();
        groups.missionInfoAdapter = missions;
        GameObject template = new GameObject("missioninfo_01");
        GameObject panel = new GameObject("missioninfo_01_panelbtn01");
        panel.transform.parent = template.transform;
        GameObject button = new GameObject("missioninfo_01_btn201");
        button.transform.parent = panel.transform;
        button.AddComponent<NGUIClick>();
        missions.template = template;
        missions.parent = new GameObject("grid").transform;

        int count = Data.GetMissionGroupCount();
        Assert.True(count > 1);
        groups.Reset();
        Assert.Equal(Data.GetMissionInfos(1), missions.Items);
        new UIMissionGroupNext(false).OnProccess();
        Assert.Equal(Data.GetMissionInfos(1), missions.Items);
        for (int i = 0; i < count; i++)
        {
            new UIMissionGroupNext(true).OnProccess();
        }
        Assert.Equal(Data.GetMissionInfos(count), missions.Items);
        new UIMissionGroupNext(false).OnProccess();
        Assert.Equal(Data.GetMissionInfos(count - 1), missions.Items);

        // A tap on a locked mission does nothing; one on the first mission stores it for the
        // mission scene. Views are reused across pages with one listener each.
        groups.Goto(0);
        NGUIClick locked = missions.views[1].transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").GetComponent<NGUIClick>();
        NGUIClick first = missions.views[0].transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").GetComponent<NGUIClick>();
        Assert.True(((MissionInfo)locked.obj).is_locked);
        locked.SendMessage("OnClick");
        Assert.Null(ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying"));
        Host.Run(0.2f);
        first.SendMessage("OnClick");
        Assert.Same(Data.GetMissionInfos(1)[0], ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo);
    }

    [Fact]
    public void TheWeaponButtonsShowAndCarryTheTwoEquippedWeapons()
    {
        MainScene();
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        WeaponAdapter one = ui.AddComponent<WeaponAdapter>(), two = ui.AddComponent<WeaponAdapter>();
        two.isWeapon1 = false;
        foreach (WeaponAdapter adapter in new[] { one, two })
        {
            adapter.icon = new GameObject("icon").AddComponent<UISprite>();
            adapter.click = new GameObject("mainmenu_01_btn05").AddComponent<NGUIClick>();
            adapter.Reset();
        }
        Assert.Same(Data.Weapon1(), one.click.obj);
        Assert.Same(Data.Weapon2(), two.click.obj);
        Assert.EndsWith("." + one.icon.spriteName, Data.Weapon1().icon_id);
        Assert.EndsWith("." + two.icon.spriteName, Data.Weapon2().icon_id);
        Assert.NotEqual(one.icon.spriteName, two.icon.spriteName);
    }

    static void Tap(string name)
    {
        GameObject button = GameObject.Find(name) ?? new GameObject(name);
        if (button.GetComponent<NGUIClick>() == null) button.AddComponent<NGUIClick>();
        button.SendMessage("OnClick");
        Host.Run(0.6f);
    }

    [Fact]
    public void TheEnergyDialogOpensOnlyBelowTheEnergyLimitAndClosesBack()
    {
        MainScene();
        Widget("energy_01panel").AddComponent<TweenPosition>();
        ShooterUIManager screens = ShooterUIManager.Instance;
        string before = screens.currentStateName;
        ItemInfo energy = Data.GetEnergyInfo();
        energy.count = energy.count_limit;
        Tap("mainmenu_01_frame20");
        Assert.Equal(before, screens.currentStateName);
        energy.count = energy.count_limit - 1;
        screens.currentState.IsAvailable = true;
        Tap("mainmenu_01_frame20");
        Assert.Equal("STATE_ENERGY", screens.currentStateName);
        Assert.True(GameObjectPool.Instance.Find("energy_01panel").activeSelf);
        Tap("energy_01_close01");
        Assert.Equal(before, screens.currentStateName);
    }

    [Fact]
    public void TheQuitDialogGoesBackToTheMainMenuOrQuitsAfterTheFade()
    {
        MainScene();
        Widget("quitgame_01panel").AddComponent<TweenPosition>();
        ShooterUIManager screens = ShooterUIManager.Instance;
        screens.currentState.IsAvailable = true;
        screens.Next("STATE_QUIT");
        Host.Run(0.6f);
        Assert.Equal("STATE_QUIT", screens.currentStateName);
        Tap("quitgame_01_btn01");
        Host.Run(0.6f);
        Assert.Equal("STATE_MAIN", screens.currentStateName);
        Assert.False(Host.QuitRequested);

        screens.currentState.IsAvailable = true;
        screens.Next("STATE_QUIT");
        Host.Run(0.6f);
        GameObject black = Widget("black");
        black.AddComponent<UISprite>();
        black.AddComponent<TweenAlpha>();
        Tap("quitgame_01_btn03");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void PauseShowsItsPanelAndPausesTheGameAndLeavingItContinues()
    {
        MainScene();
        GameObject panel = Widget("pause_01panel");
        panel.SetActive(false);
        List<GameEvent> events = Posted<GameEvent>();
        ShooterUIManager screens = ShooterUIManager.Instance;
        AbsUIState pause = screens.Get("STATE_PAUSE");
        Assert.Same(screens.Get("STATE_PLAYING"), pause.LastState);
        screens.currentState.IsAvailable = true;
        screens.Next("STATE_PAUSE");
        Host.Run(0.1f);
        Assert.Same(pause, screens.currentState);
        Assert.True(panel.activeSelf);
        Assert.Equal(GameEvent.GameEventType.GamePause, events.Last().gameEventType);
        pause.IsAvailable = true;
        screens.Next("STATE_PLAYING");
        Host.Run(0.1f);
        Assert.False(panel.activeSelf);
        Assert.Equal(GameEvent.GameEventType.GameContinue, events.Last().gameEventType);
    }
}
