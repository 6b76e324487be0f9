/*
 * Points the shared client pool at a local game server for each test, then drives the main menu's
 * PvP screens by tapping named buttons and checks screen states, widget text, item counts and what
 * passes over the wire. The constructor starts the server, resets the pool singleton and
 * subscribes two lists to it. Each test then calls Lobby, which loads the main scene and builds
 * the lobby panel and adapters. The lists hold every reply and network state in arrival order, so
 * tests wait on their counts and compare whole sequences. Dispose stops the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;
using yX.Net;

/// <summary>
/// The PvP screens in the main menu scene the program reaches, with the named widgets
/// and adapters the lobby and the prize dialog look up made by the test.
/// </summary>
public class PvpTests : DataTest
{
    /// <summary>
    /// Set by Lobby from the pooled adapters; null in a test that has not called it.
    /// </summary>
    PvpPlayerAdapter player;
    PvpEnemiesAdapter enemies;

    readonly GameServer server = new GameServer(0);
    /// <summary>
    /// Filled in arrival order; tests wait on the count and then read entries by index, so only
    /// this test's traffic may reach it.
    /// </summary>
    readonly List<ShooterResponse> replies = new List<ShooterResponse>();
    readonly List<NetworkState> states = new List<NetworkState>();

    public PvpTests()
    {
        // Every NetState subscribes to the shared pool; a fresh pool keeps the screens of earlier
        // tests away. The pool talks to the game-server stand-in.
        typeof(Singleton<ShooterClientPool>).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // The server is started before its Port is read and handed to the pool.
        server.Start();
        ShooterClientPool.host = "127.0.0.1";
        ShooterClientPool.port = server.Port;
        // Subscribing after the reset ties both lists to the new pool alone.
        ShooterClientPool.Instance.onRecv += replies.Add;
        ShooterClientPool.Instance.onNetWorkStateChange += states.Add;
    }

    public override void Dispose()
    {
        // The server is stopped before the base teardown runs.
        server.Stop();
        base.Dispose();
    }

    /// <summary>
    /// Registering the object lets GameObjectPool.Instance.Find and FindComponent look it up by
    /// this name.
    /// </summary>
    static GameObject Widget(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    /// <summary>
    /// Walks the slash-separated path, reusing a child of that name where one exists and creating
    /// it otherwise. The component is reused or added on the last object. For example,
    /// "pvp_enemyreward1/pvp_enemyreward1Text" creates both objects, and a later
    /// "pvp_enemyreward1/pvp_Revenge01" reuses the first and adds only the second.
    /// </summary>
    static T Child<T>(Transform parent, string path) where T : Component
    {
        Transform at = parent;
        foreach (string name in path.Split('/'))
        {
            Transform child = at.Find(name) ?? new GameObject(name).transform;
            child.parent = at;
            at = child;
        }
        return at.gameObject.GetComponent<T>() ?? at.gameObject.AddComponent<T>();
    }

    static void Tap(string name)
    {
        // A name no scene object carries gets a bare object, and the NGUIClick is added when
        // missing, so OnClick always has a component to handle it.
        GameObject button = GameObject.Find(name) ?? new GameObject(name);
        if (button.GetComponent<NGUIClick>() == null) button.AddComponent<NGUIClick>();
        button.SendMessage("OnClick");
        // The 0.6 s lets the screen change the click starts finish before the caller checks the
        // state.
        Host.Run(0.6f);
    }

    static ShooterUIManager Screens { get { return ShooterUIManager.Instance; } }

    /// <summary>
    /// Starts the program up to the main menu, with the lobby panel and its two adapters as the
    /// scene holds them.
    /// </summary>
    void Lobby()
    {
        // The click guard is static, so the first tap of this test would otherwise be measured
        // against the last tap of an earlier one.
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
        ShooterUIManager.IS_WITH_ANIMATION = false;
        Context.tutorials_all = false;
        Start();
        Host.LoadScene("ShooterMain");
        Host.Run(0.6f);
        GameObject black = Widget("black");
        black.AddComponent<UISprite>();
        black.AddComponent<TweenAlpha>();
        LobbyPanels();
        // The panel starts hidden, so a test can see the PvP button bring it up.
        GameObjectPool.Instance.Find("pvppanel").SetActive(false);
        player = GameObjectPool.Instance.FindComponent<PvpPlayerAdapter>("PvpPlayerAdapter");
        enemies = GameObjectPool.Instance.FindComponent<PvpEnemiesAdapter>("PvpEnemiesAdapter");
        Host.Frame();
        Screens.currentState.IsAvailable = true;
    }

    /// <summary>
    /// The lobby panel with its two adapters and the waiting screen's panel, as the main scene
    /// holds them.
    /// </summary>
    internal static void LobbyPanels()
    {
        Widget("pvppanel");
        Widget("netpanel");
        PvpPlayerAdapter player = Widget("PvpPlayerAdapter").AddComponent<PvpPlayerAdapter>();
        player.playerName = Child<UILabel>(player.transform, "name");
        player.playerLvl = Child<UILabel>(player.transform, "level");
        player.playerRank = Child<UILabel>(player.transform, "rank");
        player.playerPower = Child<UILabel>(player.transform, "power");
        player.playerHornor = Child<UILabel>(player.transform, "score");
        player.playerMedal = Child<UILabel>(player.transform, "medal");
        player.playerMilitary = Child<UISprite>(player.transform, "military");

        PvpEnemiesAdapter enemies = Widget("PvpEnemiesAdapter").AddComponent<PvpEnemiesAdapter>();
        // Each view the adapter shows is read back by these child names, which carry index 1.
        Transform card = new GameObject("pvp_enemy").transform;
        foreach (string label in new[] { "pvp_enemyname1", "pvp_enemylv1", "pvp_enemyrank1", "pvp_enemypower1", "pvp_enemyreward1/pvp_enemyreward1Text", "pvp_enemyreward1/pvp_Revenge01" })
        {
            Child<UILabel>(card, label);
        }
        Child<UISprite>(card, "pvp_enemyicon1");
        Child<NGUIClick>(card, "pvp_enemyfire1/pvp_enemyfire1Button");
        enemies.template = card.gameObject;
        enemies.parent = new GameObject("pvp_grid").transform;
    }

    [Fact]
    public void TheLobbyShowsThePlayersCardAndThreeHigherOpponentsEachWithItsFireButton()
    {
        Lobby();
        // Level 4 and score 100 give the ranges checked below: opponents at levels 7 to 11 and
        // scores 81 to 119.
        Context.player_level = 4;
        PlayerPrefs.SetInt("Self_score", 100);
        Data.UpdateItemInfo("Reward", "medal01", 12);
        Tap("mainmenu_01_btn06");
        Assert.Equal("STATE_PVP", Screens.currentStateName);
        Assert.True(GameObjectPool.Instance.Find("pvppanel").activeSelf);
        Assert.Equal("guest_name", Context.player_name);

        Assert.Equal("Player" + PlayerPrefs.GetString("PlayerName_", "_"), player.playerName.text);
        Assert.Equal("Lv.4", player.playerLvl.text);
        Assert.Equal((Data.Weapon1().power + Data.Weapon2().power).ToString(), player.playerPower.text);
        Assert.Equal("12", player.playerMedal.text);
        Assert.NotEmpty(player.playerMilitary.spriteName);

        List<Temp_ShooterResponse.Types.ShooterUser> opponents = enemies.Items;
        Assert.Equal(3, opponents.Count);
        Assert.Equal(3, enemies.views.Count(v => v.activeSelf));
        for (int i = 0; i < 3; i++)
        {
            Transform card = enemies.views[i].transform;
            Temp_ShooterResponse.Types.ShooterUser enemy = opponents[i];
            Assert.InRange(enemy.Level, 4 + 3, 4 + 7);
            Assert.InRange(enemy.Score, 100 - 19, 100 + 19);
            Assert.Equal("Name:" + enemy.Name, card.Find("pvp_enemyname1").GetComponent<UILabel>().text);
            Assert.Equal("+" + enemy.MedalReward, card.Find("pvp_enemyreward1/pvp_enemyreward1Text").GetComponent<UILabel>().text);
            Assert.Equal(3, enemy.Rewards.reward_.Count);
            // Each card's fire button carries an Info whose enemy is the very object listed at
            // that index.
            Assert.Same(enemy, ((PvpEnemiesAdapter.Info)card.Find("pvp_enemyfire1/pvp_enemyfire1Button").GetComponent<NGUIClick>().obj).enemy);
        }
    }

    [Fact]
    public void ARenameSpends500AndTheServerKeepsTheNameOrWithNoServerTheLobbyIsBackWithAToast()
    {
        Lobby();
        UILabel toast = NetStateTests.Toaster();
        Tap("mainmenu_01_btn06");
        Widget("pvp_name_pvpname02");
        Widget("pvp_name_txt105").AddComponent<UILabel>().text = "Ace77";
        TipsDialog names = Widget("NameCostDialog").AddComponent<TipsDialog>();
        names.positiveBtn = Child<NGUIClick>(names.transform, "pvp_name_btn01");
        names.SendMessage("Awake");
        // Cash is read before either rename, so the checks below count 500 per attempt.
        int cash = Data.GetItemInfo("item01").count;
        void Rename()
        {
            Tap("pvp_rename");
            names.positiveBtn.SendMessage("OnClick");
            Assert.Equal("STATE_NET", Screens.currentStateName);
        }

        // No server listening: the name is set and the 500 spent, then the request fails.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        ShooterClientPool.port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        Rename();
        // The failed attempt leaves two states, CONNECTING then ERROR, as the full sequence
        // checked below shows.
        NetworkTests.RunUntil(() => states.Count == 2);
        Assert.Equal("Connect server failed!", toast.text);
        Host.Run(0.5f);
        Assert.Equal("STATE_PVP", Screens.currentStateName);
        // The 500 has been taken even though the request never reached a server.
        Assert.Equal(cash - 500, Data.GetItemInfo("item01").count);

        // The server keeps the player as Ace77 and answers with its weekly prize tiers.
        ShooterClientPool.port = server.Port;
        Rename();
        NetworkTests.RunUntil(() => replies.Count == 1);
        // Both attempts in order: the failed one, then the one that connects.
        Assert.Equal(new List<NetworkState> { NetworkState.CONNECTING, NetworkState.ERROR, NetworkState.CONNECTING, NetworkState.CONNECTED }, states);
        Assert.Equal(ShooterClientPool.CODE_ADD_OR_UPDATE_USER, replies[0].Code);
        Assert.Equal("Ace77", replies[0].Player.Name);
        Assert.Equal(new[] { "Rank 1", "Rank 2-10", "Rank 11-100" }, replies[0].RewardInfos.RewardInfoList.Select(t => t.Title));
        Host.Run(0.5f);
        Assert.Equal("STATE_PVP", Screens.currentStateName);
        // Two renames at 500 each, one failed and one answered, cost 1000 in all.
        Assert.Equal(cash - 1000, Data.GetItemInfo("item01").count);
    }

    static ShooterResponse.Types.Reward Reward(string id, int count)
    {
        // Title equals the id and the icon path is built from it; only the id and count matter to
        // the checks.
        return ShooterResponse.Types.Reward.CreateBuilder().SetItemId(id).SetItemTitle(id).SetItemIcon("UI/All0." + id).SetItemCount(count).Build();
    }

    [Fact]
    public void AWeeklyPrizeIsShownWithItsRankAndCollectingItGrantsAllButMedalAndScoreAndTellsTheServer()
    {
        Lobby();
        Tap("mainmenu_01_btn06");
        Assert.Equal("STATE_PVP", Screens.currentStateName);
        Widget("pvprewarded_dialogpanel").AddComponent<TweenPosition>();
        GameObject dialogGo = Widget("PvpRewardedDialog");
        TipsDialog dialog = dialogGo.AddComponent<TipsDialog>();
        dialog.titleLabel = Child<UILabel>(dialogGo.transform, "pvprewarded_dialog_txt01");
        dialog.positiveBtn = Child<NGUIClick>(dialogGo.transform, "pvprewarded_dialog_btn01");
        dialogGo.SendMessage("Awake");
        PvpRewardedAdapter rows = Widget("PvpRewardedAdapter").AddComponent<PvpRewardedAdapter>();
        Transform row = new GameObject("pvprewarded_dialog_reward").transform;
        Child<UISprite>(row, "pvprewarded_dialog_reward_icon");
        Child<UILabel>(row, "pvprewarded_dialog_reward_count");
        rows.template = row.gameObject;
        rows.parent = new GameObject("pvprewarded_grid").transform;

        // The prize of the fifth rank as the server sends it with a reply.
        ShooterResponse.Types.Rewards.Builder prize = ShooterResponse.Types.Rewards.CreateBuilder()
            .AddReward(Reward("medal", 50)).AddReward(Reward("score", 50)).AddReward(Reward("item02", 20)).AddReward(Reward("item01", 2000));
        // A reward rank of 4 is shown as "#5" in the dialog title, so the rank counts from zero.
        ShooterResponse response = ShooterResponse.CreateBuilder().SetSession(string.Empty).SetCode(ShooterClientPool.CODE_ADD_OR_UPDATE_USER)
            .SetRewards(prize).SetRewardRank(4).Build();
        int gold = Data.GetItemInfo("item02").count, cash = Data.GetItemInfo("item01").count, medals = Data.GetItemInfo("medal01").count;

        // A reply without a prize leaves the lobby as it is.
        MainUIHandler.CheckReward(response.ToBuilder().ClearRewards().Build());
        Host.Run(0.6f);
        Assert.Equal("STATE_PVP", Screens.currentStateName);

        MainUIHandler.CheckReward(response);
        Host.Run(0.6f);
        Assert.Equal("STATE_PVP_REWARDED", Screens.currentStateName);
        Assert.Equal("Weekly Prize Winner\n[00ff00]Rank:  #5[-]", dialog.titleLabel.text);
        // One row per reward in the order sent, each count written as "x" followed by the number.
        Assert.Equal(new[] { "x50", "x50", "x20", "x2000" }, rows.views.Select(v => v.transform.Find("pvprewarded_dialog_reward_count").GetComponent<UILabel>().text));

        dialog.positiveBtn.SendMessage("OnClick");
        Assert.Equal("STATE_NET", Screens.currentStateName);
        Assert.Equal(gold + 20, Data.GetItemInfo("item02").count);
        Assert.Equal(cash + 2000, Data.GetItemInfo("item01").count);
        // Medal and score rewards are not added to items; only item02 and item01 grow, by 20 and
        // 2000.
        Assert.Equal(medals, Data.GetItemInfo("medal01").count);
        // The server answers the Rewarded request, the waiting screen hands the reply on and the
        // lobby is back.
        NetworkTests.RunUntil(() => replies.Count == 1);
        // The only reply is to the Rewarded request that collecting sent, which shows the prize
        // was reported to the server.
        Assert.Equal(ShooterClientPool.CODE_REWARDED, replies[0].Code);
        Host.Run(0.5f);
        Assert.Equal("STATE_PVP", Screens.currentStateName);
        Assert.False(GameObjectPool.Instance.Find("pvprewarded_dialogpanel").activeSelf);
    }
}
