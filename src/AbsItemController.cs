/*
 * Base component for an item whose state machine is a behavior tree found on the same GameObject
 * in Awake; the state properties are read from, or written to, that tree's input. ChangeState only
 * writes the next state and its messages. InterruptState and RestartWithState stop the tree, clear
 * its running node and coroutine, and start it again. Awake must run before any state call, and if
 * no tree is found, every state call does nothing.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Shooter.Messages;
public abstract class AbsItemController<TEnum> : AbsItem where TEnum : struct, System.IComparable, System.IFormattable, System.IConvertible
{
    public bool started = false;
    public KeyTickers<MessageType> messageTickers;
    public AbsItemBehaviorTree<TEnum> behaviorTree;
    public OnItemEvent<TEnum> onItemEvent;

    public virtual TEnum CurrentEnum
	{
		get
		{
			return behaviorTree.input.CurrentEnum;
		}
	}
	
	public virtual TEnum LastEnum
	{
		get
		{
			return behaviorTree.input.LastEnum;
		}
	}
	
	public virtual TEnum NextEnum
	{
		get 
		{ 
			return behaviorTree.input.NextEnum; 
		}
		set
		{
			behaviorTree.input.NextEnum = value;
		}
	}
	
	public virtual TEnum RunningEnum
	{
		get
		{
			return behaviorTree.input.RunningEnum;
		}
	}
	
	public virtual TEnum TempLastEnum
	{
		get
		{
			return behaviorTree.input.TempLastEnum;
		}
	}

    public override void Awake()
    {
        base.Awake();
        behaviorTree = GetComponent<AbsItemBehaviorTree<TEnum>>();
        messageTickers = new KeyTickers<MessageType>();
        // Registers a ticker keyed by MessageType.Aimed with 1f; this is the only key added here.
        messageTickers.AddTicker(MessageType.Aimed, 1f);
    }

    /// <summary>
    /// The running tree is not stopped; only the requested state and its messages are written to
    /// the input.
    /// </summary>
    public virtual void ChangeState(TEnum itemStateType, params object[] messages)
	{
		if(behaviorTree != null && behaviorTree.input != null)
		{
			behaviorTree.input.NextEnum = itemStateType;
			behaviorTree.input.messages = messages;
		}
	}
	
	/// <summary>
	/// Unlike RestartWithState, this leaves currentTransitionCoroutine as it was, so only the tick
	/// side is reset.
	/// </summary>
	public virtual void InterruptState(TEnum itemStateType, params object[] messages)
	{
		if(behaviorTree != null && behaviorTree.input != null)
		{
			behaviorTree.StopBt();
			behaviorTree.input.NextEnum = itemStateType;
			behaviorTree.input.messages = messages;
			
			// Cleared between StopBt and StartBt so the restart does not keep the node and tick
			// coroutine that were just stopped.
			behaviorTree.currentNode = null;
			behaviorTree.currentTickCoroutine = null;
			
			behaviorTree.StartBt();
		}
	}

    /// <summary>
    /// Default hooks wait one frame and do nothing; subclasses override them for per-state
    /// behaviour.
    /// </summary>
    public virtual IEnumerator OnTick(TEnum stateType, ItemInput<TEnum> input)
    {
        yield return null;
    }

    public virtual IEnumerator OnTransition(TEnum stateType, ItemInput<TEnum> input)
    {
        yield return null;
    }

    public virtual void RestartWithState(TEnum itemStateType, params object[] messages)
	{
		if(behaviorTree != null && behaviorTree.input != null)
		{
			behaviorTree.StopBt();
			behaviorTree.input.NextEnum = itemStateType;
			behaviorTree.input.messages = messages;
			
			behaviorTree.currentNode = null;
			behaviorTree.currentTickCoroutine = null;
			behaviorTree.currentTransitionCoroutine = null;
			
			behaviorTree.StartBt();
		}
	}
	
	public virtual void Start()
	{
		started = true;
	}

    public delegate void OnItemEvent<T1>(AbsItemController<T1> item, T1 itemStateType) where T1 : struct, System.IComparable, System.IFormattable, System.IConvertible;
}
