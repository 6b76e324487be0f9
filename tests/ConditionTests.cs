/*
 * Evaluates conditions over GameContext keys in two forms, the interpreted
 * GameContextBoolExpression and GameContextBoolCsExpression, each of which needs Parse before
 * Value. The tests check both forms against the same expected results, cover the listener that
 * fires when a condition turns true, and check the demo script's log line and the refusal of
 * malformed text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalrinor.Cs;
using UnityEngine;
using Xunit;

// GameContext keeps its values in PlayerPrefs and the timing demo runs as a script: both need the engine stand-in.
public class ConditionTests : EngineTest
{
    static bool Interpreted(string condition)
    {
        var expression = new GameContextBoolExpression(condition);
        expression.Parse();
        return expression.Value();
    }

    static bool Compiled(string condition)
    {
        var expression = new GameContextBoolCsExpression(condition);
        expression.Parse();
        return expression.Value();
    }

    [Fact]
    public void BothFormsReadComparisonsArithmeticOrAndNotOverGameContextKeys()
    {
        GameContext context = Singleton<GameContext>.Instance;
        context.og_enemy_killed = 4;
        context.og_head_shot = 3;
        // With killed 4 and head 3, the cases work out as follows. 4+3*2=10>=10 is true, so *
        // binds before +. (4+3)*2=14<=13 is false. 4-6=-2<-1 is true, so a minus after < is a
        // sign. "!og_enemy_killed>3" is !(4>3), which is false, so ! negates the whole comparison.
        var cases = new Dictionary<string, bool>
        {
            { "og_enemy_killed>=10", false },
            { "og_enemy_killed+og_head_shot*2>=10", true },
            { "(og_enemy_killed+og_head_shot)*2<=13", false },
            { "og_enemy_killed-og_head_shot*2<-1", true },
            { "og_enemy_killed/2>1", true },
            { "og_enemy_killed>5||og_head_shot<=3", true },
            { "!og_enemy_killed>3", false },
            { "!og_enemy_killed>5||og_head_shot>3", true },
            { "og_enemy_killed > -1", true },
        };
        foreach (var entry in cases)
        {
            Assert.True(entry.Value == Interpreted(entry.Key), "interpreted " + entry.Key);
            Assert.True(entry.Value == Compiled(entry.Key), "compiled " + entry.Key);
        }
        // The next evaluation reads the changed value, so results are not fixed at Parse time.
        context.og_enemy_killed = 12;
        Assert.True(Interpreted("og_enemy_killed>=10") && Compiled("og_enemy_killed>=10"));
    }

    [Fact]
    public void AWaitingListenerFiresWhenTheConditionBecomesTrue()
    {
        GameContext context = Singleton<GameContext>.Instance;
        context.og_grenade_killed = 0;
        // Get hands back the same instance for the same text, so both calls share one set of
        // listeners.
        GameContextBoolCsExpression expression = GameContextBoolCsExpression.Get("og_grenade_killed>=2");
        Assert.Same(expression, GameContextBoolCsExpression.Get("og_grenade_killed>=2"));
        var fired = new List<object[]>();
        // The variable is assigned null first so the lambda can refer to itself. It then removes
        // itself on its first call, which is why only one entry is recorded.
        System.Action<object[]> onWin = null;
        onWin = messages => { expression.StopListening(onWin); fired.Add(messages); };
        expression.StartListening(onWin);
        // Another listener that leaves first does not take the condition from this one.
        System.Action<object[]> other = messages => fired.Add(null);
        expression.StartListening(other);
        expression.StopListening(other);

        // A value of 1 does not meet >=2, so nothing fires.
        context.og_grenade_killed = 1;
        Assert.Empty(fired);
        // SetKv makes the condition true, and its extra argument arrives as the first message. The
        // later value of 3 fires nothing, because onWin has already stopped listening.
        context.SetKv("og_grenade_killed", 2, "grenade");
        context.og_grenade_killed = 3;

        Assert.Single(fired);
        Assert.Equal("grenade", fired[0][0]);
    }

    [Fact]
    public void TheTimingDemoEvaluatesItsConditionOnTheGameTimeAndLogsTheTime()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // One frame lets the added demo component run and write its line.
            new GameObject("demo").AddComponent<ValueExpressionTest>();
            Host.Frame();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.StartsWith("ValueExpressionTest func: ", output.ToString());
    }

    [Fact]
    public void AMalformedConditionIsRefused()
    {
        // An unclosed parenthesis and a missing operator both raise FormatException, one in each
        // form.
        Assert.Throws<System.FormatException>(() => Compiled("og_enemy_killed>=("));
        Assert.Throws<System.FormatException>(() => Interpreted("og_enemy_killed 10"));
    }
}
