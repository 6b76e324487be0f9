/*
 * Tests helpers that need no engine, so this class does not derive from EngineTest. It covers
 * ValueDict's per-type storage and registered accessors, HEnum's self-numbering members and casts,
 * FindOne, and StringUtils' token checks, sizes, countdowns and colours.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Jalrinor.Core;
using Jalrinor.Cs;
using UnityEngine;
using Xunit;

public class CoreUtilityTests
{
    [Fact]
    public void ValueDictKeepsOneValuePerKeyAndType()
    {
        var values = new ValueDict();

        // The int and float sets do not overwrite each other, because each type keeps its own
        // value under the key. A key never set reads as 0.
        values.Set(ValueDict.HP, 100);
        values.Set(ValueDict.HP, 2.5f);

        Assert.Equal(100, values.Get<int>(ValueDict.HP));
        Assert.Equal(2.5f, values.Get<float>(ValueDict.HP));
        Assert.Equal(0, values.Get<int>(ValueDict.ATK));
    }

    [Fact]
    public void ValueDictRoutesThroughRegisteredAccessorsAndGivesDefaultWhenTheGetterFails()
    {
        var values = new ValueDict();
        int hp = 10;
        // Once accessors are registered, Set goes to the setter and Get reads the getter instead
        // of the stored values.
        values.Register(ValueDict.CURRENT_HP, () => hp, v => hp = v);
        values.Set(ValueDict.CURRENT_HP, 7);
        Assert.Equal(7, hp);
        hp = 3;
        Assert.Equal(3, values.Get<int>(ValueDict.CURRENT_HP));

        int other = 0;
        // Registering again replaces the accessors. Setting 20 reaches other and leaves hp at 3,
        // and Get returns other + 1 = 21.
        values.Register(ValueDict.CURRENT_HP, () => other + 1, v => other = v);
        values.Set(ValueDict.CURRENT_HP, 20);
        Assert.Equal(3, hp);
        Assert.Equal(21, values.Get<int>(ValueDict.CURRENT_HP));

        // A getter without a setter makes Set have no effect: Get still returns 50.
        values.Register(ValueDict.POWER, () => 50);
        values.Set(ValueDict.POWER, 60);
        Assert.Equal(50, values.Get<int>(ValueDict.POWER));

        // A getter that throws makes Get return the type's default, 0.
        values.Register<int>(ValueDict.ATK, () => { throw new InvalidOperationException(); });
        Assert.Equal(0, values.Get<int>(ValueDict.ATK));
    }

    [Fact]
    public void HEnumMembersNumberThemselvesOnFromTheLastValueAndCompareByValue()
    {
        var first = new HEnum("first", 100);
        // Members without a value continue from the last one: 100, then 101, then 102.
        var second = new HEnum("second");
        var third = new HEnum("third");

        Assert.Equal(101, second.Value);
        Assert.Equal(102, (int)third);
        Assert.True(first < second && third > second);
        Assert.True(second != third);
        // Comparisons and Equals with null give false results instead of throwing.
        Assert.True(second != null && !(null == third) && !third.Equals(null));
        Assert.Equal("third", third.ToString());
    }

    [Fact]
    public void HEnumCastFromANumberGivesTheMemberWithThatValueAndEqualMembersHashAlike()
    {
        var numbered = new HEnum("numbered", 200);
        var next = new HEnum("next");

        // Casting a number returns the member already holding it. An unknown value creates a
        // member named after the number, and casting it again returns that same member.
        Assert.Same(next, (HEnum)201);
        Assert.Same(numbered, (HEnum)200);
        HEnum created = (HEnum)250;
        Assert.Equal("250", created.Name);
        Assert.Same(created, (HEnum)250);

        // A second member with value 200 counts as equal to the first and hashes alike.
        var alias = new HEnum("alias", 200);
        Assert.Equal(numbered, alias);
        Assert.Equal(numbered.GetHashCode(), alias.GetHashCode());
    }

    [Fact]
    public void FindOneReturnsTheFirstMatchOrDefault()
    {
        var names = new List<string> { "wall", "crate_a", "crate_b" };

        Assert.Equal("crate_a", names.FindOne(n => n.StartsWith("crate")));
        Assert.Null(names.FindOne(n => n == "car"));
    }

    [Fact]
    public void ExpressionTokensAreToldApartAsBoolWordOrInteger()
    {
        // Case is ignored for "False", while "yes" and the empty string are not bool words.
        Assert.True(StringUtils.IsBool("False"));
        Assert.False(StringUtils.IsBool("yes"));
        Assert.False(StringUtils.IsBool(""));
        Assert.True(StringUtils.ContainsLetter("hp"));
        Assert.False(StringUtils.ContainsLetter("-3.5"));
        Assert.True(StringUtils.IsInteger("-12"));
        Assert.False(StringUtils.IsInteger("3.5"));
        // A trailing ".0" is dropped, and a string that is already an integer stays as it is.
        Assert.Equal("5", StringUtils.FloatStrToIntStr("5.0"));
        Assert.Equal("5", StringUtils.FloatStrToIntStr("5"));
    }

    [Fact]
    public void ToSizeSwitchesToMegabytesAtOneMegabyte()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // Invariant culture keeps the decimal separator a dot for the exact strings below. The
        // finally block restores the thread's culture.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // 1048575 bytes is one below 1048576 (1 MB). Divided by 1024 it is 1023.999, shown as
            // 1024.0KB.
            Assert.Equal("1024.0KB", StringUtils.ToSize(1048575));
            Assert.Equal("1.0MB", StringUtils.ToSize(1048576));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void CountDownsShowZeroWhenDueDaysFromOneDayAndClockTimeBelow()
    {
        // When the end time equals or lies before the current time, the countdown shows zeros.
        // 86400000 ms is one day and shows as days and hours. One second less gives 23:59:59, and
        // 3725000 ms is 1 h 2 min 5 s.
        Assert.Equal("00:00:00", StringUtils.ToCountDown(1000, 1000));
        Assert.Equal("00:00:00", StringUtils.ToCountDown(1000, 5000));
        Assert.Equal("1d 0h", StringUtils.ToCountDown(86400000, 0));
        Assert.Equal("23:59:59", StringUtils.ToCountDown(86399000, 0));
        Assert.Equal("01:02:05", StringUtils.ToCountDown(3725000, 0));

        // The end time 70 minus the current time 5 leaves 65 s, which shows as 01:05.
        Assert.Equal("01:05", StringUtils.ToMinutesCountDown(70f, 5f));
        Assert.Equal("10:00", StringUtils.ToMinutesCountDown(600f, 0f));
    }

    [Fact]
    public void ToColorScalesThreePartsAndFallsBackToWhite()
    {
        // Each part is divided by 255, so 51 gives 0.2, and alpha is 1. Two parts or a non-number
        // fall back to white.
        Color color = StringUtils.ToColor("255,0,51");
        Assert.Equal(1f, color.r);
        Assert.Equal(0f, color.g);
        Assert.Equal(0.2f, color.b, 5);
        Assert.Equal(1f, color.a);

        Assert.Equal(Color.white, StringUtils.ToColor("255,0"));
        Assert.Equal(Color.white, StringUtils.ToColor("red,0,0"));
    }
}
