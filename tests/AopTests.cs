/*
 * Checks that properties of a ContextBoundObject marked with AopPref or AopFlurry go through the
 * handler types listed on AopClass. Pref values are written to PlayerPrefs on set and read back by
 * a fresh instance, defaults come from the attribute, and an unreadable stored value does not
 * throw. PlayerPrefs.Reload sits between the writing instance and the reading one to stand for the
 * game restart the test names.
 */
using System;
using Jalrinor.Aop;
using UnityEngine;
using Xunit;

[AopClass(MessageHandlerTypes = new[] { typeof(FlurryMessageHandler), typeof(PrefMessageHandler) })]
public class AopTestSettings : ContextBoundObject
{
    [AopPref(Key = "best_score")]
    public int BestScore { get; set; }

    [AopPref(Key = "music_on", DefaultValue = true)]
    public bool Music { get; set; }

    [AopPref(DefaultValue = 0.5f)]
    public float Volume { get; set; }

    [AopPref]
    public string PlayerName { get; set; }

    [AopPref(Key = "gold")]
    public long Gold { get; set; }

    [AopPref]
    public DateTime LastBonus { get; set; }

    [AopFlurry(Key = "first_win", LogOnce = true)]
    public int FirstWin { get; set; }
}

/// <summary>
/// Each call goes through a local: Mono inlines an accessor called straight on "new X()", which
/// then skips the remoting sink and so the handlers.
/// </summary>
public class AopTests : EngineTest
{
    [Fact]
    public void ASetPropertyIsStoredUnderItsKeyAndReadBackAfterARestart()
    {
        var settings = new AopTestSettings();
        settings.BestScore = 1200;
        PlayerPrefs.Reload();

        var restarted = new AopTestSettings();
        Assert.Equal(1200, PlayerPrefs.GetInt("best_score"));
        Assert.Equal(1200, restarted.BestScore);
    }

    [Fact]
    public void WithNothingStoredTheAttributeDefaultIsRead()
    {
        var settings = new AopTestSettings();

        Assert.True(settings.Music);
        Assert.Equal(0.5f, settings.Volume);
    }

    [Fact]
    public void EachStoredTypeKeepsItsValueAcrossARestart()
    {
        var settings = new AopTestSettings();
        settings.Music = false;
        settings.Volume = 0.25f;
        settings.PlayerName = "Ghost";
        // Five billion is beyond int's 2,147,483,647, so this checks that the long is kept whole
        // and not cut to 32 bits.
        settings.Gold = 5000000000L;
        settings.LastBonus = new DateTime(2024, 2, 29, 18, 30, 0);
        PlayerPrefs.Reload();

        var restarted = new AopTestSettings();
        Assert.False(restarted.Music);
        Assert.Equal(0.25f, restarted.Volume);
        Assert.Equal("Ghost", restarted.PlayerName);
        Assert.Equal(5000000000L, restarted.Gold);
        Assert.Equal(new DateTime(2024, 2, 29, 18, 30, 0), restarted.LastBonus);
    }

    [Fact]
    public void ASetPropertyMarkedForAnalyticsLogsItsEventOnceWhenLoggedOnce()
    {
        var settings = new AopTestSettings();
        // The key is absent before the set and afterwards holds 1 while the property reads 3, so
        // with LogOnce the pref marks the event as logged rather than holding the value.
        Assert.False(PlayerPrefs.HasKey("first_win"));
        settings.FirstWin = 3;

        Assert.Equal(1, PlayerPrefs.GetInt("first_win"));
        Assert.Equal(3, settings.FirstWin);
    }

    [Fact]
    public void AnUnreadableStoredValueGivesTheGetterResultInsteadOfThrowing()
    {
        // "lots" cannot be read as a long, so the getter's own result, the long default 0, is
        // expected instead.
        PlayerPrefs.SetString("gold", "lots");

        var settings = new AopTestSettings();
        Assert.Equal(0L, settings.Gold);
    }
}
