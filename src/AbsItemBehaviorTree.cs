using System;
using Jalrinor.Ai.BehaviorTree;

/// <summary>
/// Behaviour tree of an item: its input is the item's state record, bound to the item controller
/// on the same GameObject. StopBt pauses the tree; StartBt goes on from where it was, or picks a
/// new state when the current node and tick were cleared in between.
/// </summary>
public abstract class AbsItemBehaviorTree<TEnum> : AbsBehaviorTree<ItemInput<TEnum>> where TEnum : struct, IComparable, IFormattable, IConvertible
{
    /// <summary>
    /// Subclasses build rootNode, and may build input, before calling this.
    /// </summary>
    public override void Awake()
    {
        if (input == null)
        {
            input = new ItemInput<TEnum>();
            input.itemController = GetComponent<AbsItemController<TEnum>>();
        }
        base.Awake();
    }

    public virtual void StartBt()
    {
        // A tick or transition stopped by StopBt goes on first, so the tree does not pick again
        // while one is pending.
        if (currentTickCoroutine != null || currentTransitionCoroutine != null)
        {
            tickCoroutine = StartCoroutine(TickC());
        }
        StartCoroutine(UpdateC());
    }

    public virtual void StopBt()
    {
        StopAllCoroutines();
    }
}
