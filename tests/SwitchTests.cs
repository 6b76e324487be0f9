/*
 * Tests the switch helpers: SwitchType picks a case by the runtime type of its argument,
 * SwitchMessage by a key plus the types of its argument array, and the C variants keep a coroutine
 * instead of a result. Cases are tried in order, and the first match supplies the result, so later
 * cases and Default do not run. SkillType is a sample type switch. Yield and First make and read
 * one-step coroutines, which shows which branch was chosen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Xunit;

public class SwitchTests
{
    class Heal { }

    class Grenade { }

    class BigGrenade : Grenade { }

    /// <summary>
    /// Maps Heal and Grenade, including subclasses, to their message types, and anything else to
    /// UseSkillPassive.
    /// </summary>
    static MessageType SkillType(object skill)
    {
        return new SwitchType<MessageType>(skill)
            .Case<Heal>(heal => MessageType.UseHeal)
            .Case<Grenade>(grenade => MessageType.UseGrenade)
            .Default(() => MessageType.UseSkillPassive).result;
    }

    static IEnumerator Yield(string value)
    {
        yield return value;
    }

    /// <summary>
    /// Advances the coroutine once and returns its first yielded value, failing the test if nothing
    /// is yielded.
    /// </summary>
    static object First(IEnumerator coroutine)
    {
        Assert.True(coroutine.MoveNext());
        return coroutine.Current;
    }

    [Fact]
    public void TypeSwitchGivesTheResultOfTheCaseForTheArgumentTypeElseOfDefault()
    {
        Assert.Equal(MessageType.UseGrenade, SkillType(new Grenade()));
        Assert.Equal(MessageType.UseSkillPassive, SkillType("rpg"));
    }

    [Fact]
    public void FirstMatchingCaseWinsAndDefaultRunsOnlyWhenNoCaseMatched()
    {
        var ran = new List<string>();
        bool canKill = SwitchMessage<MessageType, bool>.On<MessageType, bool>(MessageType.CanKill, 30)
            .Case<int>(MessageType.Damaged, damage => ran.Add("damaged"))
            .Case<int>(MessageType.CanKill, damage => damage >= 30)
            .Case<int>(MessageType.CanKill, damage => { ran.Add("second"); return false; })
            .Default(() => { ran.Add("default"); return false; }).result;
        Assert.True(canKill);
        // ran stays empty: Damaged does not match the key, the first CanKill case gives true (30
        // >= 30), and the later case and Default are skipped.
        Assert.Empty(ran);

        SwitchMessage<MessageType, bool>.On<MessageType, bool>(MessageType.Aim)
            .Case(MessageType.Aim, () => ran.Add("aim"))
            .Default(() => ran.Add("default"));
        // A float argument does not match Case<int>, so Default runs.
        new SwitchType<int>(1f).Case<int>(n => ran.Add("int")).Default(() => ran.Add("default"));
        Assert.Equal(new[] { "aim", "default" }, ran);
    }

    [Fact]
    public void CaseNeedsTheSameKeyArgumentCountAndArgumentTypesInOrder()
    {
        Func<MessageType, object[], string> pick = (key, messages) => new SwitchMessage<MessageType, string>(key, messages)
            .Case<int, string>(MessageType.Hitted, (damage, part) => part + damage)
            .Default(() => "default").result;

        Assert.Equal("head5", pick(MessageType.Hitted, new object[] { 5, "head" }));
        Assert.Equal("default", pick(MessageType.Damaged, new object[] { 5, "head" }));
        // Swapped types, too few or too many arguments, a null argument and a null array each fall
        // through to Default.
        Assert.Equal("default", pick(MessageType.Hitted, new object[] { "head", 5 }));
        Assert.Equal("default", pick(MessageType.Hitted, new object[] { 5 }));
        Assert.Equal("default", pick(MessageType.Hitted, new object[] { 5, "head", 1 }));
        Assert.Equal("default", pick(MessageType.Hitted, new object[] { 5, null }));
        Assert.Equal("default", pick(MessageType.Hitted, null));
        // A null argument matches no type case, so Default's 9 becomes the result.
        Assert.Equal(9, new SwitchType<int>(null).Case<int>(n => n).Default(() => 9).result);
        // BigGrenade derives from Grenade, so the Grenade case matches it.
        Assert.Equal(MessageType.UseGrenade, SkillType(new BigGrenade()));
    }

    [Fact]
    public void ConvertingCasesAndDefaultChangeTheValueToTheResultType()
    {
        Func<int, bool> isShown = value => SwitchMessage<MessageType, bool>.On<MessageType, bool>(MessageType.IsShow, value)
            .Case<int, int>(MessageType.IsShow, n => n).result;
        Assert.True(isShown(3));
        Assert.False(isShown(0));

        // The string "12" the case returns is converted to the int result 12.
        Assert.Equal(12, new SwitchType<int>("12").Case<string, string>(text => text).result);
        // The float does not match int, so Default's string "7" is converted to 7.
        Assert.Equal(7, new SwitchType<int>(2.5f).Case<int>(n => 1).Default(() => "7").result);
    }

    [Fact]
    public void CoroutineSwitchesKeepTheCoroutineOfTheFirstMatchElseOfDefault()
    {
        Func<object[], object> message = messages => First(new SwitchMessageC<MessageType>(MessageType.Aim, messages)
            .Case<string>(MessageType.Aim, text => Yield("text"))
            .Case<int>(MessageType.UnAimed, n => Yield("unaimed"))
            .Case<int>(MessageType.Aim, n => Yield("aim" + n))
            .Case<int>(MessageType.Aim, n => Yield("second"))
            .Default(() => Yield("default")).coroutine);
        // For key Aim with argument 2, the string case fails on type and the UnAimed case on key,
        // so the third case yields "aim2" and the fourth is skipped.
        Assert.Equal("aim2", message(new object[] { 2 }));
        // A float argument matches no int case, so Default's coroutine is kept.
        Assert.Equal("default", message(new object[] { 2f }));

        Func<object[], object> type = values => First(new SwitchTypeC(values)
            .Case(() => Yield("none"))
            .Case<int, string>((n, text) => Yield(text + n))
            .Default<object>(() => Yield("default")).coroutine);
        // The case with no arguments matches only an empty array, { 1, "b" } matches the int,
        // string case and yields "b1", and the reversed order falls through to Default.
        Assert.Equal("none", type(new object[0]));
        Assert.Equal("b1", type(new object[] { 1, "b" }));
        Assert.Equal("default", type(new object[] { "b", 1 }));
    }
}
