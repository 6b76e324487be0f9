using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

/// <summary>
/// Opens the game data as the program does: the start's first scene prepares ShooterData, which
/// builds shooter.db in this test's own save folder from the shipped data on the first start.
/// The game's singletons start fresh with each test and with each restart.
/// </summary>
public abstract class DataTest : EngineTest
{
    protected DataTest()
    {
        CloseData();
        ForgetSingletons();
    }

    public override void Dispose()
    {
        CloseData();
        base.Dispose();
        ForgetSingletons();
    }

    protected static ShooterData Data { get { return ShooterData.Instance; } }

    protected static GameContext Context { get { return Singleton<GameContext>.Instance; } }

    /// <summary>
    /// Starts the program's first scene, which opens and prepares the data.
    /// </summary>
    protected void Start()
    {
        Program.RegisterScenes();
        Host.LoadScene("LoadingFirst");
        Host.Frame();
    }

    /// <summary>
    /// Ends the program after the saves queued so far and starts it again on the same save folder.
    /// </summary>
    protected void Restart()
    {
        Saved();
        CloseData();
        Host.Reset();
        Host.PersistentDataPath = dataPath;
        PlayerPrefs.Reload();
        ForgetSingletons();
        Start();
    }

    /// <summary>
    /// Waits for the work queued on ThreadHandler (the game saves rows there) to be done.
    /// </summary>
    protected static void Saved()
    {
        bool done = false;
        ThreadHandler.Instance.Run<int>(() => 0, r => done = true);
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!done && DateTime.UtcNow < end)
        {
            Host.Frame();
            System.Threading.Thread.Sleep(2);
        }
        Assert.True(done);
    }

    /// <summary>
    /// Collects what EventManager posts of type T.
    /// </summary>
    protected static List<T> Posted<T>()
    {
        var posted = new List<T>();
        EventManager.Instance.Register<T>(posted.Add);
        return posted;
    }

    static void CloseData()
    {
        if (typeof(ShooterData).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) != null)
        {
            ShooterData.Instance.CloseConnection();
        }
    }

    static void ForgetSingletons()
    {
        foreach (Type type in new[] { typeof(Singleton<GameContext>), typeof(Singleton<EventManager>), typeof(Singleton<DailyChallengeManager>) })
        {
            type.GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}

public class DataTests : DataTest
{
    [Fact]
    public void TablesLoadFromTheShippedDataAndUpdatesPersistAcrossARestart()
    {
        Start();
        Assert.True(File.Exists(Path.Combine(dataPath, ShooterData.DB_NAME)));

        foreach (Type table in typeof(ItemInfo).Assembly.GetTypes().Where(t => t.Namespace == "Jalrinor.Excel" && t.IsClass && !t.IsNested && t != typeof(MissionGroup)))
        {
            Assert.NotEmpty(Data.SelectAll(table));
        }
        List<ItemInfo> items = Data.SelectAll<ItemInfo>();
        Assert.NotSame(items, Data.SelectAll<ItemInfo>());
        Assert.Same(items[0], Data.SelectAll<ItemInfo>()[0]);
        Assert.Same(Data.GetWeaponInfo("WeaponInfo_07"), Data.GetDataItem("WeaponInfo_07"));

        // Prepare worked on the rows every later look-up hands back.
        MissionInfo first = Data.GetMissionInfos()[0];
        Assert.False(first.is_locked);
        Assert.True(Data.GetMissionInfos()[1].is_locked);
        Assert.Equal(new[] { "TaskInfo_01", "TaskInfo_02", "TaskInfo_03" }, first.taskInfos.Select(t => t.ID));
        Assert.Equal(120f, first.time);
        Assert.Equal(string.Empty, first.support);
        WeaponInfo weapon = Data.Weapon1();
        Assert.Equal(100, weapon.power);
        Assert.Equal(0.1f, weapon.power_up_percent);
        Assert.Equal(weapon.cart, weapon.currentCart);
        Assert.True(weapon.isOwned);
        Assert.Equal(1, Context.player_level);

        // Saves come from the main thread and from ThreadHandler's worker.
        SingletonScript<ThreadHandler>.Instance.Run(() => Data.UpdateItemInfo("Mission", "item01", 234));
        weapon.dmgLevel = 2;
        weapon.isSpecialSale = true;
        Data.Update(weapon);
        Data.GetMissionInfos()[1].is_locked = false;
        Data.Update(Data.GetMissionInfos()[1]);

        Restart();
        Assert.NotSame(weapon, Data.Weapon1());
        Assert.Equal(1234, Data.GetItemInfo("item01").count);
        Assert.Equal(50, Data.GetItemInfo("item02").count);
        Assert.Equal(2, Data.Weapon1().dmgLevel);
        Assert.True(Data.Weapon1().isSpecialSale);
        Assert.Equal(120, Data.Weapon1().power);
        Assert.False(Data.GetMissionInfos()[1].is_locked);
        Assert.True(Data.GetMissionInfos()[2].is_locked);
    }
}
