/*
 * Forwards each controller member for combatant states to the inner item, so the behaviour can be
 * swapped by assigning item. When item is null, the coroutines yield a single null and end, Get
 * and GetWithParams return default values, and Set and Handle do nothing. Target alone is
 * forwarded without that null check, so item must be set before Target is used.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Shooter.Messages;
using Jalrinor.Cs;
using UnityEngine;
using Jalrinor;
public class WrapperCombatantController : AbsItemController<CombatantStateType> {
    public AbsCombatantController item;
	#region implemented abstract members of AbsItemController
	public override AbsItem Target {
		get {
			return this.item.Target;
		}
		set {
			this.item.Target=value;
		}
	}
	#endregion

	#region implemented abstract members of AbsItemController
	public override IEnumerator OnTick (CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
        if (item == null) {
            yield return null;
            yield break;
        }
		// Each value the inner coroutine yields is passed on unchanged, so the caller's scheduler
		// sees the same sequence as if it ran the item's coroutine itself.
		IEnumerator coroutine = item.OnTick (stateType, input);
		while(coroutine.MoveNext()) yield return coroutine.Current;
	}

	public override IEnumerator OnTransition (CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
        if (item == null) {
			yield return null;
			yield break;
		}
		IEnumerator coroutine = item.OnTransition (stateType, input);
		while(coroutine.MoveNext()) yield return coroutine.Current;
	}
	#endregion
	#region implemented abstract members of AbsItemController
	/// <summary>
	/// For a null item, default(T) is 0, false or null depending on T.
	/// </summary>
	public override T Get<T> (string key)
	{
        if (item != null) {
			return item.Get<T>(key);
		}
        return default(T);
	}
	#endregion

	#region implemented abstract members of AbsItemController
	public override void Set<T> (string key, T value, T oldValue = default(T),AbsOperator valueOperator=null)
	{
        if (item != null) {
			item.Set<T>(key, value, oldValue,valueOperator);
		}
	}
	#endregion

	#region implemented abstract members of AbsItemController
	public override T GetWithParams<T> (string key, params object[] objects)
	{
        if (item != null) {
			return item.GetWithParams<T>(key, objects);
		}
        return default(T);
	}

	#endregion
	#region implemented abstract members of AbsItemController
	public override void Handle<T> (IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
	{
        if (item != null) {
			item.Handle<T>(source, switchMessage, messages);
		}
	}
	#endregion

}
