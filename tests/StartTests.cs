/*
 * Runs Program.Main with "2" while capturing console output. It expects the log to show the first
 * three scene loads and a stop after 2.00 s of game time, and it expects the screen manager to end
 * in STATE_MAIN. Console.Out is put back in finally, so a failing run does not leave later tests
 * writing into this StringWriter.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void LoadingFirstAsksForSceneOneAfterOneSecondWhichGoesOnToTheMainMenuStateAndTheRunEndsAtTheGivenTime()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Program.Main(new[] { "2" });
        }
        finally
        {
            Console.SetOut(console);
        }
        string log = output.ToString();
        Assert.Contains("Loaded scene 0 LoadingFirst at 0.00 s", log);
        Assert.Contains("Loaded scene 1 ShooterLoading at 1.0", log);
        Assert.Contains("Loaded scene 2 ShooterMain at 1.0", log);
        Assert.Contains("Stopped after 2.00 s of game time in scene ShooterMain", log);
        Assert.Equal("STATE_MAIN", Jalrinor.Cs.SingletonScript<ShooterUIManager>.Instance.currentStateName);
    }
}
