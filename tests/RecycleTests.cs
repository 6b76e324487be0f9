/*
 * Checks that GameObjectRecycle hands out items holding new objects made from a prefab,
 * deactivates an object when its item is released, and reuses a freed item before it grows its
 * items list. It also checks that an item whose object was destroyed can still be released and
 * handed out again.
 */
using UnityEngine;
using Xunit;

public class RecycleTests : EngineTest
{
    [Fact]
    public void GameObjectRecycleHandsBackAReleasedObjectBeforeMakingANewOne()
    {
        var recycle = new GameObjectRecycle();
        GameObject prefab = new GameObject("drum");

        GameObjectRecycle.GoRecycleItem first = recycle.Retain(prefab);
        GameObjectRecycle.GoRecycleItem second = recycle.Retain(prefab);
        Assert.NotSame(first, second);
        Assert.NotSame(first.go, second.go);
        // Retain gives a separate object rather than the prefab itself.
        Assert.NotSame(prefab, first.go);
        Assert.True(first.IsUsing() && second.IsUsing());

        first.Release();
        Assert.False(first.go.activeSelf);
        Assert.False(first.IsUsing());

        GameObjectRecycle.GoRecycleItem third = recycle.Retain(prefab);
        Assert.Same(first, third);
        Assert.True(third.IsUsing());
        // Reusing first keeps the count at 2, and only the next Retain, which finds no free item,
        // adds a third.
        Assert.Equal(2, recycle.items.Count);

        GameObjectRecycle.GoRecycleItem fourth = recycle.Retain(prefab);
        Assert.NotSame(first, fourth);
        Assert.NotSame(second, fourth);
        Assert.Equal(3, recycle.items.Count);
    }

    [Fact]
    public void AnItemWhoseObjectWasDestroyedIsStillFreedAndHandedBack()
    {
        var recycle = new GameObjectRecycle();
        GameObjectRecycle.GoRecycleItem item = recycle.Retain(new GameObject("uav"));
        Object.DestroyImmediate(item.go);

        item.Release();

        // Retain(null) still returns the freed item, so this reuse does not depend on the prefab
        // argument.
        Assert.Same(item, recycle.Retain(null));
    }
}
