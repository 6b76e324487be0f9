/*
 * Exercises GameContext's key-value store: values written through SetKvPref are saved in
 * PlayerPrefs and read back by a new context, while plain fields are not saved. SetKv tells typed,
 * object and key listeners in that order, each with the old and new value or the extra messages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameContextTests : EngineTest
{
    [Fact]
    public void ValuesAreTypedSavedOnesSurviveARestartAndDefaultsAreSeededOnlyWhenAbsent()
    {
        var context = new GameContext();
        Assert.Equal(0, context.og_enemy_killed);
        Assert.Equal(0, context.GetKvPref<int>(GameContext.PLAYER_EXP));

        context.SetKvPref(GameContext.PLAYER_EXP, 120);
        context.SetKvPref("best_name", "Player0042");
        context.SetKvPref("volume", 0.5f);
        // Set as a plain field, not through SetKvPref, so it is not saved.
        context.og_enemy_killed = 7;
        // Reloading prefs before building a second context acts as a restart: only saved values
        // return.
        PlayerPrefs.Reload();
        var restarted = new GameContext();

        Assert.Equal(120, restarted.GetKvPref<int>(GameContext.PLAYER_EXP));
        Assert.Equal(0, restarted.og_enemy_killed);
        // Untyped GetValue returns the stored value with its stored type: int, string or float.
        Assert.Equal(120, restarted.GetValue(GameContext.PLAYER_EXP));
        Assert.Equal("Player0042", restarted.GetValue("best_name"));
        Assert.Equal(0.5f, restarted.GetValue("volume"));
        Assert.Equal(0, restarted.GetValue(GameContext.OG_ENEMY_KILLED));
        // An unknown key gives false untyped but the type's default when typed.
        Assert.Equal(false, restarted.GetValue("never_set"));
        Assert.Equal(0, restarted.GetValue<int>("never_set_either"));
        // The stored int 120 comes back as 120f when asked for as float.
        Assert.Equal(120f, restarted.GetValue<float>(GameContext.PLAYER_EXP));
    }

    [Fact]
    public void SetTellsTypedThenObjectThenKeyListenersWithOldAndNewValue()
    {
        var context = new GameContext();
        var calls = new List<string>();
        // The key listener throws; the later sets still run every listener, so SetKv does not let
        // the exception stop it.
        context.RegisterKeyListener("hp", (key, messages) => { calls.Add("key " + messages[0]); throw new InvalidOperationException(); });
        context.RegisterObjListener("hp", (key, old, value, messages) => calls.Add("object " + old + ">" + value));
        Action<string, int, int, object[]> typed = (key, old, value, messages) => calls.Add("typed " + old + ">" + value);
        context.RegisterKvListener<int>("hp", typed);
        // Registering the same delegate twice still yields one typed call per set.
        context.RegisterKvListener<int>("hp", typed);

        context.SetKv("hp", 5, "hit");
        // The function gets the old value: 5 - 2 = 3.
        context.SetKv<int>("hp", v => v - 2, "heal");
        context.UnregisterKvListener<int>("hp", typed);
        // With the typed delegate removed, only the object and key listeners report the change to
        // 1.
        context.SetKv("hp", 1, "again");

        Assert.Equal(new[] { "typed 0>5", "object 0>5", "key hit", "typed 5>3", "object 5>3", "key heal", "object 3>1", "key again" }, calls);
        Assert.Equal(1, context.GetKv<int>("hp"));
    }
}
