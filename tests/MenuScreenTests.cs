/*
 * Drives the main menu's screens through ShooterUIManager in the ShooterMain scene, with
 * animations and tutorials switched off. Each test builds only the named widgets its path looks
 * up, registered with GameObjectPool so the screens find them, marks the current state available,
 * then taps buttons by sending OnClick and advances engine time so the switch completes. The
 * checks then read the state name, what the adapters put into widgets, and how game data such as
 * item counts and achievements change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalrinor.Excel;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu's screens and adapters, driven in the main menu scene with the few named widgets
/// each path looks up made by the test.
/// </summary>
public class MenuScreenTests : DataTest
{
    /// <summary>
    /// Adds GameObjectPoolRegister so GameObjectPool.Instance.Find can locate the widget by name.
    /// </summary>
    static GameObject Widget(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    static void ClearClickTime()
    {
        // Resets NGUIClick's private static lastTime so a test's first tap is not measured against
        // a tap from an earlier test.
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
    }

    void MainScene()
    {
        ClearClickTime();
        ShooterUIManager.IS_WITH_ANIMATION = false;
        Context.tutorials_all = false;
        // Runs the shared data setup before loading the scene, then gives the scene 0.6 s to
        // settle.
        Start();
        Host.LoadScene("ShooterMain");
        Host.Run(0.6f);
    }

    [Fact]
    public void LevelSelectPagesBetweenMissionGroupsAndOpensOnlyAnUnlockedMission()
    {
        // Clears the ShooterPlaying parameter, so the null check after the locked tap shows that
        // tap stored nothing.
        Jalrinor.Scenes.SceneManager.Instance.SetSceneParam("ShooterPlaying", null);
        MainScene();
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        MissionGroupAdapter groups = ui.AddComponent<MissionGroupAdapter>();
        MissionInfoAdapter missions = ui.AddComponent<MissionInfoAdapter>();
        groups.missionInfoAdapter = missions;
        // A mission view template: the root, a panel and a button with NGUIClick, named so each
        // view's button can be found by path.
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
        // Reset shows group 1; groups are numbered from 1.
        groups.Reset();
        Assert.Equal(Data.GetMissionInfos(1), missions.Items);
        // Going back from the first group keeps it shown.
        new UIMissionGroupNext(false).OnProccess();
        Assert.Equal(Data.GetMissionInfos(1), missions.Items);
        // count forward taps from group 1 pass the last group, so it holds there: groups stop at
        // count.
        for (int i = 0; i < count; i++)
        {
            new UIMissionGroupNext(true).OnProccess();
        }
        Assert.Equal(Data.GetMissionInfos(count), missions.Items);
        // The last group holds after 04 a mission of each other kind the game plays: the carrier,
        // night vision, and those whose tutorials start by their IDs (sniper, hostage, TNT).
        Assert.Equal(new[] { "MissionInfo_04", "MissionInfo_05", "MissionInfo_06", "MissionInfo_07", "MissionInfo_21", "MissionInfo_41" }, missions.Items.Select(m => m.ID));
        Assert.Equal(new[] { 1, 2, 1, 3, 6, 7 }, missions.Items.Select(m => m.type));
        Assert.Equal(new[] { false, false, true, false, false, false }, missions.Items.Select(m => m.night_vision));
        new UIMissionGroupNext(false).OnProccess();
        // One step back from the last group shows group count - 1.
        Assert.Equal(Data.GetMissionInfos(count - 1), missions.Items);

        // From the main menu the level screen opens on the group of the latest unlocked mission.
        Widget("level_01panel").AddComponent<TweenPosition>();
        GameObject black = Widget("black");
        black.AddComponent<UISprite>();
        black.AddComponent<TweenAlpha>();
        // With the first mission of group 2 unlocked, group 2 holds the latest unlocked mission,
        // so the level screen opens on it.
        Data.GetMissionInfos(2)[0].is_locked = false;
        // Each switch in these tests is preceded by marking the current state available.
        ShooterUIManager.Instance.currentState.IsAvailable = true;
        Tap("mainmenu_01_mission01");
        Assert.Equal("STATE_LEVEL", ShooterUIManager.Instance.currentStateName);
        Assert.Equal(Data.GetMissionInfos(2), missions.Items);

        // A tap on a locked mission does nothing; one on the first mission stores it for the
        // mission scene. Views are reused across pages with one listener each.
        groups.Goto(0);
        // views[1] is the second mission of group 1, which is locked; its click carries the
        // MissionInfo in obj.
        NGUIClick locked = missions.views[1].transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").GetComponent<NGUIClick>();
        NGUIClick first = missions.views[0].transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").GetComponent<NGUIClick>();
        Assert.True(((MissionInfo)locked.obj).is_locked);
        locked.SendMessage("OnClick");
        Assert.Null(ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying"));
        // Time passes between the two taps so the second one counts as a new click.
        Host.Run(0.2f);
        first.SendMessage("OnClick");
        // The stored parameter holds the same MissionInfo instance, not a copy.
        Assert.Same(Data.GetMissionInfos(1)[0], ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo);
    }

    [Fact]
    public void TheWeaponButtonsShowAndCarryTheTwoEquippedWeapons()
    {
        MainScene();
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        // Both adapters sit on one object; the second is set to show weapon 2.
        WeaponAdapter one = ui.AddComponent<WeaponAdapter>(), two = ui.AddComponent<WeaponAdapter>();
        two.isWeapon1 = false;
        foreach (WeaponAdapter adapter in new[] { one, two })
        {
            adapter.icon = new GameObject("icon").AddComponent<UISprite>();
            adapter.click = new GameObject("mainmenu_01_btn05").AddComponent<NGUIClick>();
            // Reset fills the icon sprite and puts the weapon into the click's obj.
            adapter.Reset();
        }
        Assert.Same(Data.Weapon1(), one.click.obj);
        Assert.Same(Data.Weapon2(), two.click.obj);
        // The sprite name is the part of icon_id after a dot.
        Assert.EndsWith("." + one.icon.spriteName, Data.Weapon1().icon_id);
        Assert.EndsWith("." + two.icon.spriteName, Data.Weapon2().icon_id);
        Assert.NotEqual(one.icon.spriteName, two.icon.spriteName);
    }

    static void Tap(string name)
    {
        // A missing button is created under that name so the tap can still be sent.
        GameObject button = GameObject.Find(name) ?? new GameObject(name);
        if (button.GetComponent<NGUIClick>() == null) button.AddComponent<NGUIClick>();
        button.SendMessage("OnClick");
        // 0.6 s lets the state switch finish before the caller checks it.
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
        // At the limit the tap leaves the state unchanged; one below it, the dialog opens.
        energy.count = energy.count_limit;
        Tap("mainmenu_01_frame20");
        Assert.Equal(before, screens.currentStateName);
        energy.count = energy.count_limit - 1;
        // Marked available again, as the state has to be before each switch.
        screens.currentState.IsAvailable = true;
        Tap("mainmenu_01_frame20");
        Assert.Equal("STATE_ENERGY", screens.currentStateName);
        Assert.True(GameObjectPool.Instance.Find("energy_01panel").activeSelf);
        // Closing returns to the state that was current before the dialog.
        Tap("energy_01_close01");
        Assert.Equal(before, screens.currentStateName);
    }

    [Fact]
    public void AFreeSpinOfTheWheelShowsThePrizeItPays()
    {
        MainScene();
        // The wheel's panel: the adapter's labels and buttons, the wheel, and the reward dialog.
        GameObject black = Widget("black");
        black.AddComponent<UISprite>();
        black.AddComponent<TweenAlpha>();
        Widget("slyder_01panel");
        Widget("slyder_black");
        GameObject wheel = Widget("UISlyder");
        wheel.AddComponent<UISlyder>();
        SlyderAdapter slyder = wheel.AddComponent<SlyderAdapter>();
        slyder.freeLabel = Widget("slyder_free").AddComponent<UILabel>();
        slyder.freePlay = Widget("slyder_freeplay").AddComponent<UILabel>();
        slyder.collectionPlay = Widget("slyder_collectionplay").AddComponent<UILabel>();
        slyder.freePlay.gameObject.AddComponent<TweenScale>();
        slyder.collectionPlay.gameObject.AddComponent<TweenScale>();
        slyder.payRollBtn = Widget("slyder_pay").AddComponent<NGUIClick>();
        slyder.freeRollBtn = Widget("slyder_freebtn").AddComponent<NGUIClick>();
        slyder.collectionRollBtn = Widget("slyder_collectionbtn").AddComponent<NGUIClick>();
        slyder.freeRollBtn.gameObject.AddComponent<UISprite>();
        slyder.collectionRollBtn.gameObject.AddComponent<UISprite>();
        slyder.collectionRollViews = new List<SlyderAdapter.CollectionRollView>();
        slyder.rewardViews = new List<SlyderAdapter.RewardView>();
        // Four roll views and reward views, one reward icon each.
        for (int i = 0; i < 4; i++)
        {
            slyder.collectionRollViews.Add(new SlyderAdapter.CollectionRollView());
            slyder.rewardViews.Add(new SlyderAdapter.RewardView { icon = Widget("slyder_reward" + i).AddComponent<UISprite>() });
        }
        Widget("reward_dialogpanel").AddComponent<TweenScale>();
        TipsDialog dialog = Widget("RewardDialog").AddComponent<TipsDialog>();
        dialog.contentLabel = Widget("reward_dialog_txt").AddComponent<UILabel>();
        ShooterUIManager screens = ShooterUIManager.Instance;
        screens.currentState.IsAvailable = true;
        Tap("mainmenu_01_btn02");
        Assert.Equal("STATE_SLYDER", screens.currentStateName);

        // The wheel stops after about half a minute and the dialog shows what the spin paid.
        string[] prizes = { "item01", "item02", "Fragment1" };
        // The count of the three possible prizes before the spin; the dialog's text is compared
        // with the gain.
        int before = prizes.Sum(id => Data.GetItemInfo(id).count);
        slyder.freeRollBtn.SendMessage("OnClick");
        // At most 3000 frames, stopping as soon as the reward state is reached.
        for (int n = 0; n < 3000 && screens.currentStateName != "STATE_REWARD"; n++)
        {
            Host.Frame();
        }
        Assert.Equal("STATE_REWARD", screens.currentStateName);
        // E.g. counts summing 10 before and 12 after give "+2".
        Assert.Equal("+" + (prizes.Sum(id => Data.GetItemInfo(id).count) - before), dialog.contentLabel.text);
        // It stands on the middle of one of its eight slots, 45° each.
        Assert.InRange(wheel.transform.localEulerAngles.z % 45f, 12.5f, 32.5f);
    }

    [Fact]
    public void TheQuitDialogGoesBackToTheMainMenuOrQuitsAfterTheFade()
    {
        MainScene();
        Widget("quitgame_01panel").AddComponent<TweenPosition>();
        ShooterUIManager screens = ShooterUIManager.Instance;
        screens.currentState.IsAvailable = true;
        // Switches state directly instead of tapping a button.
        screens.Next("STATE_QUIT");
        Host.Run(0.6f);
        Assert.Equal("STATE_QUIT", screens.currentStateName);
        Tap("quitgame_01_btn01");
        Host.Run(0.6f);
        Assert.Equal("STATE_MAIN", screens.currentStateName);
        // The first button goes back to the main menu without asking to quit.
        Assert.False(Host.QuitRequested);

        screens.currentState.IsAvailable = true;
        screens.Next("STATE_QUIT");
        Host.Run(0.6f);
        // The fade widget is made only now; the quit button asks to quit once the fade has run.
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
        // Collects every GameEvent posted from here on.
        List<GameEvent> events = Posted<GameEvent>();
        ShooterUIManager screens = ShooterUIManager.Instance;
        AbsUIState pause = screens.Get("STATE_PAUSE");
        // Pause's last state is the playing screen, so leaving pause leads there.
        Assert.Same(screens.Get("STATE_PLAYING"), pause.LastState);
        screens.currentState.IsAvailable = true;
        screens.Next("STATE_PAUSE");
        Host.Run(0.1f);
        Assert.Same(pause, screens.currentState);
        Assert.True(panel.activeSelf);
        Assert.Equal(GameEvent.GameEventType.GamePause, events.Last().gameEventType);
        // The pause state is now current, so it is the one marked available before leaving.
        pause.IsAvailable = true;
        screens.Next("STATE_PLAYING");
        Host.Run(0.1f);
        Assert.False(panel.activeSelf);
        // Leaving pause hides its panel and posts GameContinue.
        Assert.Equal(GameEvent.GameEventType.GameContinue, events.Last().gameEventType);
    }

    /// <summary>
    /// One achievement row of the panel, with the widgets the achievements dialog fills by name.
    /// </summary>
    static Transform AchievementRow(int number)
    {
        // Row number 1 is filled from the kill achievements and row 2 from the star ones.
        Transform row = Widget("achievenment_01_panel0" + number).transform;
        foreach (string name in new[] { "achievenment_01_txt101", "achievenment_01_txt102", "achievenment_01_txt103", "achievenment_01_txt104", "achievenment_01_star01", "achievenment_01_nub12" })
        {
            new GameObject(name).AddComponent<UILabel>().transform.parent = row;
        }
        foreach (string name in new[] { "achievenment_01_progress01", "achievenment_01_item01", "achievenment_01_btn01" })
        {
            new GameObject(name).AddComponent<UISprite>().transform.parent = row;
        }
        row.Find("achievenment_01_btn01").gameObject.AddComponent<NGUIClick>();
        return row;
    }

    [Fact]
    public void AchievementsShowTheirProgressAndAFinishedOnePaysOnce()
    {
        MainScene();
        Widget("achievenment_01panel").AddComponent<TweenPosition>();
        Transform kills = AchievementRow(1), stars = AchievementRow(2);
        // 4 kills against a target of 10 give the label "4/10" and a fill of 0.4.
        Context.st_enemy_killed_total = 4;
        ShooterUIManager screens = ShooterUIManager.Instance;
        screens.currentState.IsAvailable = true;
        Tap("mainmenu_01_btn11");
        Assert.Equal("STATE_ACHIEVEMENT", screens.currentStateName);
        Assert.Equal("Killer I", kills.Find("achievenment_01_txt102").GetComponent<UILabel>().text);
        Assert.Equal("4/10", kills.Find("achievenment_01_txt103").GetComponent<UILabel>().text);
        Assert.Equal(0.4f, kills.Find("achievenment_01_progress01").GetComponent<UISprite>().fillAmount, 3);
        Assert.Equal("1/3", kills.Find("achievenment_01_star01").GetComponent<UILabel>().text);
        NGUIClick claim = kills.Find("achievenment_01_btn01").GetComponent<NGUIClick>();
        // The claim button's sprite stays hidden while the achievement is unfinished.
        Assert.False(claim.GetComponent<UISprite>().enabled);

        // Unfinished, a tap pays nothing; finished, a tap pays and the row moves on to the
        // group's next achievement.
        ItemInfo gold = Data.GetItemInfo("item02");
        int before = gold.count;
        // A tap on an unfinished achievement pays nothing.
        claim.SendMessage("OnClick");
        Host.Run(0.6f);
        Assert.Equal(before, gold.count);
        Context.st_enemy_killed_total = 12;
        Context.st_star_count = 3;
        // Closing and reopening the dialog refills the rows from the new counts.
        Tap("achievenment_01_close01");
        screens.currentState.IsAvailable = true;
        Tap("mainmenu_01_btn11");
        Assert.Equal("STATE_ACHIEVEMENT", screens.currentStateName);
        // 12 kills show as "10/10": the label stops at the target.
        Assert.Equal("10/10", kills.Find("achievenment_01_txt103").GetComponent<UILabel>().text);
        Assert.True(claim.GetComponent<UISprite>().enabled);
        claim.SendMessage("OnClick");
        Host.Run(0.6f);
        // The claim pays 5 of item02, marks AchievementInfo_01 rewarded, and the row shows Killer
        // II, with the same 12 kills now read as "12/50".
        Assert.Equal(before + 5, gold.count);
        Assert.True(Data.GetDataItem<AchievementInfo>("AchievementInfo_01").isRewarded);
        Assert.Equal("Killer II", kills.Find("achievenment_01_txt102").GetComponent<UILabel>().text);
        Assert.Equal("12/50", kills.Find("achievenment_01_txt103").GetComponent<UILabel>().text);
        Assert.False(claim.GetComponent<UISprite>().enabled);

        // The last achievement of a group stays listed once paid, marked paid, and pays once.
        NGUIClick starClaim = stars.Find("achievenment_01_btn01").GetComponent<NGUIClick>();
        ItemInfo cash = Data.GetItemInfo("item01");
        int cashBefore = cash.count;
        starClaim.SendMessage("OnClick");
        Host.Run(0.6f);
        starClaim.SendMessage("OnClick");
        Host.Run(0.6f);
        // Two taps pay 1000 of item01 only once.
        Assert.Equal(cashBefore + 1000, cash.count);
        Assert.Equal("Star I", stars.Find("achievenment_01_txt102").GetComponent<UILabel>().text);
        // The txt104 label, enabled here, marks the row as paid.
        Assert.True(stars.Find("achievenment_01_txt104").GetComponent<UILabel>().enabled);
        Assert.False(starClaim.GetComponent<UISprite>().enabled);
    }

    [Fact]
    public void APartUpgradeShortOfItsPartFragmentsOpensThePartFragmentDialog()
    {
        MainScene();
        GameObject panel = Widget("partfrag_01panel");
        panel.AddComponent<TweenPosition>();
        panel.SetActive(false);
        ShooterUIManager screens = ShooterUIManager.Instance;
        screens.currentState.IsAvailable = true;
        WeaponInfo weapon = Data.Weapon1();
        // Weapon 1's attack upgrade is priced in part fragments.
        Assert.StartsWith("part_frag", weapon.GetUpPriceType(WeaponAssembler.PART_ATT));
        WeaponAssembler.Instance.UpdateWeapon(weapon, WeaponAssembler.PART_ATT);
        Host.Run(0.6f);
        Assert.Equal("STATE_PARTFRAG", screens.currentStateName);
        Assert.True(panel.activeSelf);
        // Short of fragments, the upgrade opens the fragment dialog and leaves the damage level at
        // 0.
        Assert.Equal(0, weapon.dmgLevel);
    }
}
