/*
 * Calls the game's platform entry points as native code would (claim payloads, server time,
 * purchase ids and click handlers) and checks item counts, the daily-bonus state, toasts and the
 * video cooldown label. Most tests start the program through DataTest and then add the scene
 * pieces the handlers look up by name, such as the toaster, the gold shop views or the lose
 * panels. Item counts are read back through Data after each call and compared with counts read
 * before it. InterstitialTests captures console output to see that losing a mission asks for an
 * interstitial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;
using DailyState = Jalrinor.Achievements.AbsDailyBonusEvent.DailyState;

/// <summary>
/// The platform side as the native code reaches the game: messages to UnityHandler, handed on to
/// ShooterUnityHandler; purchases and ads through the vendor SDK stand-in, which answers unpaid.
/// </summary>
public class PlatformTests : DataTest
{
    /// <summary>
    /// The label the current toaster shows its toasts in, set by Toaster.
    /// </summary>
    UILabel toast;

    /// <summary>Starts the program, whose first scene holds the platform handler, and puts the toaster in the scene.</summary>
    void StartWithHandler()
    {
        Start();
        Toaster();
    }

    void Toaster()
    {
        GameObject toaster = new GameObject("_UIToaster");
        UIToaster toasts = toaster.AddComponent<UIToaster>();
        toasts.toastLabel = toast = toaster.AddComponent<UILabel>();
        toasts.toastAlpha = toaster.AddComponent<TweenAlpha>();
        toasts.toastPosition = toaster.AddComponent<TweenPosition>();
        // One frame lets the new UIToaster start before any toast is raised.
        Host.Frame();
    }

    static int Count(string id)
    {
        return Data.GetItemInfo(id).count;
    }

    [Fact]
    public void AClaimGrantsEachListedItemWithOneToastAndARepeatedPayloadIsIgnored()
    {
        // The platform may send at any time: the handler lives on into the main menu.
        Start();
        Host.Run(1.5f);
        Assert.Equal("ShooterMain", Application.loadedLevelName);
        Toaster();
        int money = Count("item01"), gold = Count("item02");
        // item01 is given as a number and item02 as a string; the unknown id grants nothing and is
        // left out of the toast.
        string claim = "{\"item01\":25,\"item02\":\"3\",\"no_such_item\":9}";

        UnityHandler.Instance.OnClaim(claim);
        Host.Frame();
        Assert.Equal(money + 25, Count("item01"));
        Assert.Equal(gold + 3, Count("item02"));
        // The toast names each granted item with its count, and the text ends with a trailing
        // space.
        Assert.Equal(string.Format("Reward {0} x25 {1} x3 ", Data.GetItemInfo("item01").name, Data.GetItemInfo("item02").name), toast.text);

        toast.text = string.Empty;
        // string.Copy gives a separate string with the same content, so the payload is recognised
        // as a repeat by its content, not by reference.
        UnityHandler.Instance.OnClaim(string.Copy(claim));
        Host.Frame();
        Assert.Equal(money + 25, Count("item01"));
        Assert.Equal(string.Empty, toast.text);
    }

    [Fact]
    public void AServerTimeADayAfterTheLastCheckOpensTheNextDayOfTheBonusAndShowsItOverTheMainMenu()
    {
        // The main menu, whose screen is still in its opening (its widgets are not built here).
        Start();
        Context.tutorials_mission = true;
        Context.tutorials_upgrade = true;
        Host.LoadScene("ShooterMain");
        Host.Run(0.6f);
        ShooterUIManager screens = SingletonScript<ShooterUIManager>.Instance;
        Assert.Equal("STATE_MAIN", screens.currentStateName);
        // The screen has not finished opening, so it is not yet available.
        Assert.False(screens.currentState.IsAvailable);

        // Its badge counts the days waiting from the start.
        GameObject badge = new GameObject("DailyRewardCount");
        // The badge stays inactive while its fields are filled, so its enable-time code sees them
        // once SetActive(true) runs.
        badge.SetActive(false);
        DailyRewardCount count = badge.AddComponent<DailyRewardCount>();
        count.us = badge.AddComponent<UISprite>();
        count.text = badge.AddComponent<UILabel>();
        badge.SetActive(true);
        Assert.Equal("1", count.text.text);

        ShooterDailyBonus bonus = ShooterDailyBonus.Instance;
        try
        {
            // Claims day 0 of the bonus.
            bonus.Reward(0);
        }
        catch (NullReferenceException)
        {
            // The claim shows its result on the daily-reward panel, scene content not built here.
        }
        Assert.Equal(DailyState.Rewarded, bonus.GetDailyState(0));
        DateTime server = DateTime.UtcNow;
        // The last check is set 25 hours before the server time used below, more than a day
        // earlier.
        bonus.SetLastDateTime(server.AddDays(-1).AddHours(-1));

        // The server time is sent as whole seconds since BgTimerItem.sFromTime, written as a
        // decimal string.
        UnityHandler.Instance.OnGetServerTime(((long)(server - BgTimer.BgTimerItem.sFromTime).TotalSeconds).ToString());

        Assert.Equal(DailyState.Available, bonus.GetDailyState(1));
        Assert.Equal("STATE_DAILYREWARD", screens.currentStateName);
    }

    /// <summary>The gold shop list with one view per pack, as the shop panel holds it.</summary>
    static GoldsAdapter GoldShop()
    {
        // The child names on the template are the ones the adapter looks up in each view.
        GameObject template = new GameObject("gold_item");
        new GameObject("shop_01_item01").AddComponent<UISprite>().transform.parent = template.transform;
        new GameObject("shop_01_money03").AddComponent<UISprite>().transform.parent = template.transform;
        new GameObject("shop_01_nub11").AddComponent<UILabel>().transform.parent = template.transform;
        new GameObject("shop_01_nub12").AddComponent<UILabel>().transform.parent = template.transform;
        new GameObject("GoldSprite").AddComponent<UISprite>().transform.parent = template.transform;
        new GameObject("shop_01_btn10").AddComponent<NGUIClick>().transform.parent = template.transform;
        GoldsAdapter shop = new GameObject("Golds").AddComponent<GoldsAdapter>();
        shop.template = template;
        shop.parent = shop.transform;
        shop.title = new GameObject("shop_title").AddComponent<UILabel>();
        // Reset builds one view from the template for each Golds row.
        shop.Reset();
        return shop;
    }

    [Fact]
    public void AGoldPackBoughtThroughTheSdkStaysUnpaidAndGrantsNothingUntilTheStoreReportsThePayment()
    {
        Start();
        // lastTime is static, so it carries over between tests; it is set to -1 before the click
        // below.
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
        GoldsAdapter shop = GoldShop();
        List<Golds> packs = Data.SelectAll<Golds>();
        Assert.Equal(packs.Count, shop.views.Count);
        // Each view's price label shows its pack's price, six packs in all.
        Assert.Equal(new[] { "3 INR", "5 INR", "10 INR", "20 INR", "30 INR", "49 INR" }, shop.views.Select(v => shop.GetViewComponent<UILabel>(v, "shop_01_nub11").text));
        int gold = Count("item02");

        shop.GetViewComponent<NGUIClick>(shop.views[1], "shop_01_btn10").gameObject.SendMessage("OnClick");
        Host.Run(1f);
        // The click alone leaves the gold count unchanged.
        Assert.Equal(gold, Count("item02"));

        // Only a test plays the store: the payment for the second pack comes back by product id.
        SDKUnityCallbackListener.OnPaySuccess("com.cytaren.mithril2");
        // The pay callback credits the second pack's count.
        Assert.Equal(gold + packs[1].count, Count("item02"));
        // An unknown product id credits nothing.
        SDKUnityCallbackListener.OnPaySuccess("com.other.product");
        Assert.Equal(gold + packs[1].count, Count("item02"));
        UnityEngine.Object.Destroy(shop.gameObject);
        Host.Frame();
    }

    [Fact]
    public void TheNativePurchaseIdsCreditTheBucksOrGoldsRowAndAPendingPurchaseIsReplayedOnTheNextStart()
    {
        StartWithHandler();
        List<Bucks> bucks = Data.SelectAll<Bucks>();
        List<Golds> golds = Data.SelectAll<Golds>();
        // Ids 0 to 5 credit Bucks rows to item01 and ids 6 to 11 credit Golds rows to item02; id
        // 7, for example, adds golds[1].count to item02, and the other item stays unchanged.
        for (int id = 0; id < 12; id++)
        {
            string item = id < 6 ? "item01" : "item02";
            int before = Count(item), other = Count(id < 6 ? "item02" : "item01");
            ItemInfo info = Data.GetItemInfo(item);
            // The credit stops at the item's count_limit.
            int expected = Math.Min(info.count_limit, before + (id < 6 ? bucks[id].count : golds[id - 6].count));
            UnityHandler.Instance.OnPurchaseSuccess(id.ToString());
            Assert.Equal(expected, Count(item));
            Assert.Equal(other, Count(id < 6 ? "item02" : "item01"));
        }
        Assert.True(Context.st_purchase_buck_first);
        Assert.True(Context.st_purchase_gold_first);

        // A purchase the store reported while the game was not running waits under "AAA" and is
        // credited on the first frame of the next start.
        Data.UpdateItemInfo("Buy", "item02", -Count("item02"), false, false);
        // 7 is a Golds id under the mapping above, so golds[1] should be credited.
        PlayerPrefs.SetInt("AAA", 7);
        // The pending purchase is credited during the restart and its key is deleted, so the next
        // frame adds nothing more.
        Restart();
        Assert.Equal(golds[1].count, Count("item02"));
        Assert.False(PlayerPrefs.HasKey("AAA"));
        Host.Frame();
        Assert.Equal(golds[1].count, Count("item02"));
    }

    [Fact]
    public void TheRewardedVideoGivesNothingWhileTheSdkNeverCompletesItAndItsCooldownCountsDown()
    {
        Start();
        Host.Run(1.5f);
        Assert.Equal("ShooterMain", Application.loadedLevelName);
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
        int gold = Count("item02");
        // The button is found by its name alone, so a bare NGUIClick is enough to start the video.
        new GameObject("mainmenu_01_quest01").AddComponent<NGUIClick>().gameObject.SendMessage("OnClick");
        Host.Run(2f);
        Assert.Equal(gold, Count("item02"));

        // The countdown label after a watched video, as the watch records it.
        GameObject countDown = new GameObject("video_countdown");
        UILabel label = countDown.AddComponent<UILabel>();
        countDown.AddComponent<CountDownSet>();
        // Records a watch at the current time, which starts the ten-minute countdown.
        CytarenSdk.SetLastWatchTime();
        Host.Frame();
        // Right after the watch the label reads 10:00 and the label is at full scale.
        Assert.Equal("10:00", label.text);
        Assert.Equal(Vector3.one, countDown.transform.localScale);
        Host.Run(61f);
        // 600 s minus 61 s leaves 539 s, shown as 08:59.
        Assert.Equal("08:59", label.text);
        Host.Run(540f);
        // After 601 s in all the countdown is over and the label is shrunk to 0.01 scale.
        Assert.Equal(0.01f * Vector3.one, countDown.transform.localScale);
    }
}

/// <summary>
/// Puts a mission into the scene parameters, registers the lose-screen widgets by name, enters
/// STATE_LOSE and checks the captured console output for the interstitial request.
/// </summary>
public class InterstitialTests : DataTest
{
    [Fact]
    public void LosingAMissionAsksForAnInterstitial()
    {
        Start();
        MissionInfo mission = Data.GetMissionInfos()[0];
        // Init runs before the mission is handed to the playing scene's parameters.
        mission.Init();
        ShooterSceneParam.SetSceneParam("ShooterPlaying", new PlayingSceneParam { missionInfo = mission });
        // The lose screen looks these widgets up in the pool by name.
        foreach (string name in new[] { "lose_01panel", "lose_01_txt01", "lose_01_txt02", "lose_01_txt03", "lose_01_star01", "lose_01_star02", "lose_01_star03" })
        {
            new GameObject(name).AddComponent<GameObjectPoolRegister>();
        }
        var output = new System.IO.StringWriter();
        System.IO.TextWriter console = Console.Out;
        // Console output is redirected while the lose screen opens, and the finally block restores
        // it even if the screen throws.
        Console.SetOut(output);
        try
        {
            SingletonScript<ShooterUIManager>.Instance.Next("STATE_LOSE");
            Host.Run(0.2f);
        }
        finally
        {
            Console.SetOut(console);
        }
        // The interstitial request shows up only as a console line, so the captured text is
        // searched.
        Assert.Contains("CytarenSdk: interstitial asked for", output.ToString());
    }
}
