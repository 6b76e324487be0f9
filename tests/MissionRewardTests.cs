/*
 * Plays a mission through to its win screen and checks the rewards, the level-up screen, the
 * rating prompt and what survives a reload. Each test calls Start, then Play, which builds a scene
 * of bare result widgets and sets the chosen mission as the "ShooterPlaying" scene param. Win then
 * moves ShooterUIManager to STATE_WIN, runs the timed tasks and saves, and Restart reloads to
 * check what was persisted. Play keeps the LevelupAdapter in a field so the asserts can read the
 * labels it fills. The widgets and scene param must exist before Next("STATE_WIN") is called.
 */
using System.Linq;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

/// <summary>
/// The result screens after a mission, opened as GameManager opens them: the mission is in the
/// "ShooterPlaying" scene param, the og_* values hold how it went, and ShooterUIManager moves to
/// STATE_WIN, whose LevelUp task credits the reward and opens STATE_LEVELUP on a level-up.
/// </summary>
public class MissionRewardTests : DataTest
{
    /// <summary>
    /// Names the win and level-up screens look up through GameObjectPool; Play creates each one not
    /// already in the pool as a plain object with a pool register.
    /// </summary>
    static readonly string[] WinWidgets =
    {
        "win_01panel", "win_01_txt01", "win_01_txt02", "win_01_txt03", "win_01_star01", "win_01_star02", "win_01_star03",
        "win_01_card01", "win_01_card02", "win_01_card03", "win_01_lv01", "win_01_progress01", "win_01_nub01", "win_01_nub02",
        "black", "win_01_btn01", "win_01_btn11", "win_01_btn02", "win_01_btn12", "win_01_btn03", "win_01_btn13",
        "levelup_01panel", "levelup_01_money01", "levelup_01_levelup01", "levelup_01_txt03", "levelup_01_txt102",
        "levelup_01_txt103", "levelup_01_txt104", "levelup_01_btn01", "levelup_01_txt105",
    };

    LevelupAdapter adapter;

    MissionInfo Play(int index)
    {
        // Past the start, in a scene holding only the result widgets (the mission scene's own
        // content is not written).
        Host.Run(3f);
        Host.AddScene("MissionResult", () => { });
        Host.LoadScene("MissionResult");
        Host.Frame();
        foreach (string name in WinWidgets)
        {
            // Only names the pool cannot find are created, so an existing widget is not given a
            // second object of the same name.
            if (GameObjectPool.Instance.Find(name) == null)
            {
                new GameObject(name).AddComponent<GameObjectPoolRegister>();
            }
        }
        {
            var ui = new GameObject("_UI");
            ui.AddComponent<GameObjectPoolRegister>();
            // The adapter's level label, reward icon and reward count are new objects assigned by
            // hand; the first test reads rewardCount.text from this field.
            adapter = ui.AddComponent<LevelupAdapter>();
            adapter.level = new GameObject("levelup_01_txt01").AddComponent<UILabel>();
            adapter.rewardIcon = new GameObject("levelup_01_icon01").AddComponent<UISprite>();
            adapter.rewardCount = new GameObject("levelup_01_txt02").AddComponent<UILabel>();
        }
        MissionInfo mission = Data.GetMissionInfos()[index];
        mission.Init();
        mission.Reset();
        ShooterSceneParam.SetSceneParam("ShooterPlaying", new PlayingSceneParam { missionInfo = mission });
        Context.tmp_game_exp = 1f;
        Context.tmp_game_cash = 1f;
        return mission;
    }

    static void Win(MissionInfo mission)
    {
        SingletonScript<ShooterUIManager>.Instance.Next("STATE_WIN");
        // GameManager credits the drops right after it moves to STATE_WIN.
        mission.AddDroped();
        // Four seconds lets the STATE_WIN tasks, LevelUp among them, run before Saved writes the
        // result.
        Host.Run(4f);
        Saved();
    }

    [Fact]
    public void AWinWithEnoughExpForTheNextLevelOpensTheLevelUpScreenWhichPaysTheNewLevelsRewardOnce()
    {
        Start();
        Assert.Equal(1, Context.player_level);
        MissionInfo mission = Play(0);
        // Starting from level 1 with 150 exp, the win ends at level 2 with player_exp 150, and HP
        // goes from 1000 to 1100 as the level-up label shows.
        Context.player_exp_tmp = 150;
        Context.player_money_tmp = 100;

        Win(mission);
        // A further three seconds for the level-up screen to open and pay the new level's reward
        // before the second save.
        Host.Run(3f);
        Saved();
        Assert.Equal(2, Context.player_level);
        Assert.Equal(150, Context.player_exp);
        Assert.Equal(1100, Context.player_hp);
        Assert.Equal(1100, Data.GetItemInfo("item01").count);
        Assert.Equal(60, Data.GetItemInfo("item02").count);
        Assert.True(GameObjectPool.Instance.Find("levelup_01panel").activeSelf);
        Assert.Equal("+ 10", adapter.rewardCount.text);
        Assert.Equal("HP: 1000 -> [00ff00]1100[-]", GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt103").text);

        // Closing it asks for a rating over the win screen, again after a close, until the
        // player rates.
        ShooterUIManager screens = SingletonScript<ShooterUIManager>.Instance;
        GameObjectPool.Instance.Find("_UI").AddComponent<PlayingUIHandler>();
        GameObjectPool.Instance.Find("levelup_01_btn01").AddComponent<NGUIClick>();
        new GameObject("rate_dialogpanel").AddComponent<GameObjectPoolRegister>().gameObject.AddComponent<TweenPosition>();
        GameObject rate = new GameObject("RateDialog");
        // The dialog stays inactive until its buttons are assigned, so TipsDialog is not awakened
        // before positiveBtn and closeBtn are set.
        rate.SetActive(false);
        rate.AddComponent<GameObjectPoolRegister>();
        TipsDialog dialog = rate.AddComponent<TipsDialog>();
        dialog.positiveBtn = new GameObject("rate_btn").AddComponent<NGUIClick>();
        dialog.closeBtn = new GameObject("rate_close").AddComponent<NGUIClick>();
        rate.SetActive(true);
        NGUIClick close = GameObjectPool.Instance.FindComponent<NGUIClick>("levelup_01_btn01");
        void Tap(NGUIClick button, string state)
        {
            // The static lastTime field is shared by every NGUIClick, so it is reset to -1 before
            // each tap so that one tap's time does not carry into the next.
            typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
            button.SendMessage("OnClick");
            Host.Run(0.5f);
            Assert.Equal(state, screens.currentStateName);
        }
        // Close goes to STATE_RATE, and the dialog's close returns to STATE_WIN without rating, so
        // the next close asks again. Only after the positive button sets st_rated does close stay
        // on STATE_WIN.
        Tap(close, "STATE_RATE");
        Tap(dialog.closeBtn, "STATE_WIN");
        Assert.False(Context.st_rated);
        Tap(close, "STATE_RATE");
        Tap(dialog.positiveBtn, "STATE_WIN");
        Assert.True(Context.st_rated);
        Tap(close, "STATE_WIN");
        Assert.True(GameObjectPool.Instance.Find("win_01panel").activeSelf);

        Host.Run(3f);
        // After the reload, level 2 and 60 of item02 unchanged show that the level-up reward was
        // paid once and not paid again.
        Restart();
        Assert.Equal(2, Context.player_level);
        Assert.Equal(60, Data.GetItemInfo("item02").count);
    }

    [Fact]
    public void AWinOpensNoMissionOfTheNextGroupWhileTheStarsAreShortOfItsLimit()
    {
        Start();
        MissionInfo mission = Play(2);
        // With 0.2 of HP left and no head shots, the mission earns one star (checked after
        // Restart), which is short of the limit for mission 3's group, so that mission stays
        // locked.
        Context.og_hp_left = 0.2f;
        Context.og_head_shot = 0;
        Win(mission);

        Restart();
        Assert.Equal(1, Data.GetMissionStarCount());
        Assert.True(Data.GetMissionInfos()[3].is_locked);
    }
}
