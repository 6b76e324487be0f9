/*
 * Generic form of the forwarding controller, for any enum-like state type. Each call goes to item
 * when it is set. A null item makes the coroutines yield once and stop, makes Get return
 * default(T), and makes Set and Handle do nothing. The TEnum constraint admits structs that
 * implement the same interfaces as enum types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Shooter.Messages;
using Jalrinor.Cs;
using Jalrinor;

public class WrapperItemController<TEnum> : AbsItemController<TEnum> where TEnum:struct,IComparable,IFormattable,IConvertible {
    public AbsItemController<TEnum> item;
    #region implemented abstract members of AbsItemController
    public override IEnumerator OnTick(TEnum stateType, ItemInput<TEnum> input) {
        if (item == null) {
            yield return null;
            yield break;
        }
        // Passing each yielded value on keeps the inner coroutine's frame timing for the caller.
        IEnumerator coroutine = item.OnTick(stateType, input);
        while (coroutine.MoveNext()) yield return coroutine.Current;
    }

    public override IEnumerator OnTransition(TEnum stateType, ItemInput<TEnum> input) {
        if (item == null) {
            yield return null;
            yield break;
        }
        IEnumerator coroutine = item.OnTransition(stateType, input);
        while (coroutine.MoveNext()) yield return coroutine.Current;
    }
    #endregion
    #region implemented abstract members of AbsItemController
    public override T Get<T>(string key) {
        if (item != null) {
            return item.Get<T>(key);
        }
        return default(T);
    }
    #endregion

    #region implemented abstract members of AbsItemController

    public override void Set<T>(string key, T value, T oldValue = default(T), AbsOperator valueOperator = null) {
        if (item != null) {
            item.Set<T>(key, value, oldValue, valueOperator);
        }
    }

    #endregion
    #region implemented abstract members of AbsItemController

    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages) {
        if (item != null) {
            item.Handle<T>(source, switchMessage, messages);
        }
    }
    #endregion

}
