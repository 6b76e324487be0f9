using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Core;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

/// <summary>
/// Root of every game item: keeps the item's values by key in valueDict, and lets subclasses see
/// and adjust each change before it is stored. An item belongs to a camp and its commander, may
/// have a target, and answers messages through Handle.
/// </summary>
public abstract class AbsItem : MonoBehaviour, IMessageHandler
{
    public ValueDict valueDict = new ValueDict();

    /// <summary>
    /// None until a commander takes the item into its camp.
    /// </summary>
    public Camp camp = Camp.None;

    public CampCommander commander;

    /// <summary>
    /// The parts others aim at, such as the bones of a soldier.
    /// </summary>
    public List<Transform> bodies = new List<Transform>();

    public Transform selfTransform;

    protected AbsItem target;

    public virtual AbsItem Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }

    public virtual void Awake()
    {
        selfTransform = transform;
    }

    /// <summary>
    /// One of bodies, picked at random.
    /// </summary>
    public virtual Transform RandomBody()
    {
        return bodies[Random.Range(0, bodies.Count)];
    }

    public virtual T Get<T>(string key)
    {
        return valueDict.Get<T>(key);
    }

    /// <summary>
    /// The value depending on what comes with the question, such as the hit; by default the plain value.
    /// </summary>
    public virtual T GetWithParams<T>(string key, params object[] objects)
    {
        return Get<T>(key);
    }

    public virtual void Set<T>(string key, T value, T oldValue = default(T), AbsOperator valueOperator = null)
    {
        OnValueDictChange<T>(key, ref value, oldValue, valueOperator);
        valueDict.Set<T>(key, value);
    }

    /// <summary>
    /// Called before a value is stored; may change the value.
    /// </summary>
    public virtual void OnValueDictChange<T>(string key, ref T value, T oldValue = default(T), AbsOperator valueOperator = null)
    {
    }

    /// <summary>
    /// Runs the message through the cases of Handle(source, switchMessage) and returns what the
    /// matching case gave, or default(T) when none matched.
    /// </summary>
    public virtual T Handle<T>(IMessageHandler source, MessageType messageType, params object[] messages)
    {
        SwitchMessage<MessageType, T> switchMessage = new SwitchMessage<MessageType, T>(messageType, messages);
        Handle<T>(source, switchMessage, messages);
        return switchMessage.result;
    }

    /// <summary>
    /// A message whose answer nobody reads.
    /// </summary>
    public virtual void Handle(IMessageHandler source, MessageType messageType, params object[] messages)
    {
        Handle<object>(source, messageType, messages);
    }

    /// <summary>
    /// Subclasses add their cases to switchMessage and then call the base; an item without cases
    /// answers nothing.
    /// </summary>
    public virtual void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
    }
}
