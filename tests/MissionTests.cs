using System;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Scenes;
using Jalrinor.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// The mission flow, run from the program's own scenes on a fresh save folder.
/// </summary>
public class MissionTests : DataTest
{
    static GameObject Pooled(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    static UILabel Label(GameObject parent)
    {
        GameObject go = new GameObject("label");
        go.transform.parent = parent.transform;
        return go.AddComponent<UILabel>();
    }

    /// <summary>
    /// Starts the program up to the main menu and adds the main menu widgets the start of a
    /// mission looks up by name.
    /// </summary>
    void MainMenu()
    {
        Start();
        Host.Run(1.5f);
        Assert.Equal("ShooterMain", Application.loadedLevelName);
        // The main menu's widgets are not there, so its opening stops half way; the game marks a
        // state usable the same way before it moves on from it.
        SingletonScript<ShooterUIManager>.Instance.currentState.IsAvailable = true;
        Pooled("NeedUpgradeDialog").AddComponent<TipsDialog>();
        GameObject hard = Pooled("HardDialog");
        ChoiceDialog choice = hard.AddComponent<ChoiceDialog>();
        choice.titleLabel = Label(hard);
        choice.contentLabel = Label(hard);
        choice.positiveLabel = Label(hard);
        choice.negativeLabel = Label(hard);
        Pooled("needupgrade_dialogpanel");
        Pooled("hard_dialogpanel").AddComponent<TweenScale>();
        Pooled("black").AddComponent<UISprite>();
        Pooled("ready_01_start01");
        Pooled("loading_01panel").AddComponent<TweenAlpha>();
        GameObject dialog = Pooled("MissionDialog");
        GameObject.DontDestroyOnLoad(dialog);
        ShooterSceneLoadingMission loading = dialog.AddComponent<ShooterSceneLoadingMission>();
        loading.enabled = false;
        loading.taskDescriptions = new List<UILabel> { Label(dialog), Label(dialog), Label(dialog) };
        loading.tapToStart = Label(dialog);
        loading.bgLayer = new GameObject("bg");
    }

    /// <summary>
    /// Closes a dialog back to the menu, whose return stops half way without its widgets.
    /// </summary>
    static void Back(ShooterUIManager ui)
    {
        ui.Last();
        Host.Run(0.5f);
        ui.currentState.IsAvailable = true;
    }

    [Fact]
    public void StartingAMissionChecksPowerThenChargesEnergyAndLoadsTheMissionSceneThroughTheLoadingScene()
    {
        MainMenu();
        ShooterUIManager ui = SingletonScript<ShooterUIManager>.Instance;
        MissionInfo mission = Data.GetMissionInfos()[0];
        var param = new PlayingSceneParam { missionInfo = mission };
        SceneManager.Instance.SetSceneParam("ShooterPlaying", param);
        WeaponInfo machineGun = Data.Weapon1().type == 1 ? Data.Weapon1() : Data.Weapon2();
        WeaponInfo sniper = machineGun == Data.Weapon1() ? Data.Weapon2() : Data.Weapon1();
        mission.sniper_power = sniper.power;

        // Below 70 % of the machine gun requirement only an upgrade is offered.
        mission.machine_gun_power = (int)(machineGun.power / 0.69f);
        TaskManager.Instance.Submit(new UIStartMissionCheck(param));
        Host.Run(0.5f);
        Assert.Equal("STATE_NEEDUPGRADE", ui.currentStateName);
        Back(ui);

        // From 70 % up to the requirement the player is warned it is hard.
        mission.machine_gun_power = (int)(machineGun.power / 0.71f);
        TaskManager.Instance.Submit(new UIStartMissionCheck(param));
        Host.Run(0.5f);
        Assert.Equal("STATE_HARD", ui.currentStateName);
        Back(ui);

        // Short of energy the energy screen opens instead, and a second start at once leaves the
        // menu usable.
        ItemInfo energy = Data.GetEnergyInfo();
        int before = energy.count;
        energy.count = 0;
        TaskManager.Instance.Submit(new UIStartMission(mission));
        TaskManager.Instance.Submit(new UIStartMission(mission));
        Host.Run(0.6f);
        Assert.Equal("STATE_ENERGY", ui.currentStateName);
        Assert.True(ui.canBack);
        Assert.True(GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick);
        Back(ui);
        energy.count = before;

        // Strong enough: energy is charged and the mission scene loads through the loading scene.
        mission.machine_gun_power = machineGun.power;
        var loaded = new List<string>();
        TaskManager.Instance.Submit(new UIStartMissionCheck(param));
        for (int i = 0; i < 500 && Application.loadedLevelName != mission.mission_scene; i++)
        {
            Host.Frame();
            if (loaded.Count == 0 || loaded[loaded.Count - 1] != Application.loadedLevelName)
            {
                loaded.Add(Application.loadedLevelName);
            }
        }
        Assert.Equal(before - mission.energy_cost, energy.count);
        Assert.Equal(new[] { "ShooterMain", "ShooterLoadingMission", mission.mission_scene }, loaded);
    }
}
