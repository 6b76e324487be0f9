/*
 * Fluent matching on a message type plus a list of arguments: callers chain Case calls and an
 * optional Default on one instance, then read result. A Case runs only if its type compares equal,
 * its arity equals the argument count and each argument passes its type check. The first match
 * sets handled, which makes every later Case and Default do nothing. Func cases store their return
 * value in result, either directly or through Convert.ChangeType.
 */
using System;
using UnityEngine;

namespace Jalrinor.Cs {
	public class SwitchMessage<TMessageType, TResult> where TMessageType : IComparable {
		/// <summary>
		/// Keys are compared with CompareTo, so any IComparable, such as an enum or an int, can
		/// serve as the key.
		/// </summary>
		public TMessageType messageType;
		/// <summary>
		/// With no extra arguments this is an empty array, which only zero-argument cases match; a
		/// null array makes every Case fail and leaves only Default.
		/// </summary>
		public object[] messages;
		/// <summary>
		/// Stays default(TResult) unless a Func case or a Func Default runs, so it is also
		/// unchanged when an Action case handled the message.
		/// </summary>
		public TResult result;
		/// <summary>
		/// Public, so callers can check afterwards whether anything matched, or set it beforehand
		/// to skip the whole chain.
		/// </summary>
		public bool handled;
		
		public SwitchMessage(TMessageType messageType, params object[] messages) {
			this.messageType = messageType;
			this.messages = messages;
			this.result = default(TResult);
		}

		public SwitchMessage<TMessageType, TResult> Case(TMessageType messageType, Action action){
			// Example: a message with type 3 and no arguments matches Case(3, action) but not a
			// one-argument Case for type 3.
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 0) {
				handled = true;
				action();
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1>(TMessageType messageType, Action<T1> action) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 1 &&
			    messages[0] is T1) {
				handled = true;
				action((T1)messages[0]);
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1, T2>(TMessageType messageType, Action<T1, T2> action) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 2 &&
			    messages[0] is T1 && messages[1] is T2) {
				handled = true;
				action((T1)messages[0], (T2)messages[1]);
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1, T2, T3>(TMessageType messageType, Action<T1, T2, T3> action) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 3 &&
			    messages[0] is T1 && messages[1] is T2 && messages[2] is T3) {
				handled = true;
				action((T1)messages[0], (T2)messages[1], (T3)messages[2]);
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1, T2, T3, T4>(TMessageType messageType, Action<T1, T2, T3, T4> action) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 4 &&
			    messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4) {
				handled = true;
				action((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]);
			}
			return this;
		}

		/// <summary>
		/// 注意：值转换，如果不确定是何种类型可以使用这个接口，如果已经知道类型，则采用类型T的值转换，example:
		///	int->bool, 可以用true, ! 0
		/// </summary>
		/// <returns>The invoke.</returns>
		/// <param name="func">Func.</param>
		public SwitchMessage<TMessageType, TResult> Case<FResult>(TMessageType messageType, Func<FResult> func){
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 0) {
				handled = true;
				// Example: with TResult bool, a func returning 0 stores false; a value that cannot
				// be converted makes ChangeType throw, and nothing here catches it.
				result = (TResult)Convert.ChangeType(func(), typeof(TResult));
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case(TMessageType messageType, Func<TResult> func){
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 0) {
				handled = true;
				// Assigns without conversion, because this func already returns TResult.
				result = func();
			}
			return this;
		}

		/// <summary>
		/// 注意：值转换，如果不确定是何种类型可以使用这个接口，如果已经知道类型，则采用类型T的值转换，example:
		///	int->bool, 可以用true, ! 0
		/// </summary>
		/// <returns>The invoke.</returns>
		/// <param name="func">Func.</param>
		public SwitchMessage<TMessageType, TResult> Case<T1, FResult>(TMessageType messageType, Func<T1, FResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 1 &&
			    messages[0] is T1) {
				handled = true;
				// Converts the same way as the zero-argument form; for example, with TResult
				// string a returned 42 is stored as "42".
				result = (TResult)Convert.ChangeType(func((T1)messages[0]), typeof(TResult));
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1>(TMessageType messageType, Func<T1, TResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 1 &&
			    messages[0] is T1) {
				handled = true;
				// Uses the same match test as the converting overload, but the func must already
				// return TResult.
				result = func((T1)messages[0]);
			}
			return this;
		}

		/// <summary>
		/// 注意：值转换，如果不确定是何种类型可以使用这个接口，如果已经知道类型，则采用类型T的值转换，example:
		///	int->bool, 可以用true, ! 0
		/// </summary>
		/// <returns>The invoke.</returns>
		/// <param name="func">Func.</param>
		public SwitchMessage<TMessageType, TResult> Case<T1, T2, FResult>(TMessageType messageType, Func<T1, T2, FResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 2 &&
			    messages[0] is T1 && messages[1] is T2) {
				handled = true;
				// Arguments are matched by position, so ("a", 2) matches Func<string, int, ...>
				// but not Func<int, string, ...>.
				result = (TResult)Convert.ChangeType(func((T1)messages[0], (T2)messages[1]), typeof(TResult));
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1, T2>(TMessageType messageType, Func<T1, T2, TResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 2 &&
			    messages[0] is T1 && messages[1] is T2) {
				handled = true;
				result = func((T1)messages[0], (T2)messages[1]);
			}
			return this;
		}


		/// <summary>
		/// 注意：值转换，如果不确定是何种类型可以使用这个接口，如果已经知道类型，则采用类型T的值转换，example:
		///	int->bool, 可以用true, ! 0
		/// </summary>
		/// <returns>The invoke.</returns>
		/// <param name="func">Func.</param>
		public SwitchMessage<TMessageType, TResult> Case<T1, T2, T3, FResult>(TMessageType messageType, Func<T1, T2, T3, FResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 3 &&
			    messages[0] is T1 && messages[1] is T2 && messages[2] is T3) {
				handled = true;
				// The func runs before the conversion, so its side effects have already happened
				// even if ChangeType then throws.
				result = (TResult)Convert.ChangeType(func((T1)messages[0], (T2)messages[1], (T3)messages[2]), typeof(TResult));
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1, T2, T3>(TMessageType messageType, Func<T1, T2, T3, TResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 3 &&
			    messages[0] is T1 && messages[1] is T2 && messages[2] is T3) {
				handled = true;
				result = func((T1)messages[0], (T2)messages[1], (T3)messages[2]);
			}
			return this;
		}

		/// <summary>
		/// 注意：值转换，如果不确定是何种类型可以使用这个接口，如果已经知道类型，则采用类型T的值转换，example:
		///	int->bool, 可以用true, ! 0
		/// </summary>
		/// <returns>The invoke.</returns>
		/// <param name="func">Func.</param>
		public SwitchMessage<TMessageType, TResult> Case<T1, T2, T3, T4, FResult>(TMessageType messageType, Func<T1, T2, T3, T4, FResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 4 &&
			    messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4) {
				handled = true;
				result = (TResult)Convert.ChangeType(func((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]), 
				                                     typeof(TResult));
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Case<T1, T2, T3, T4>(TMessageType messageType, Func<T1, T2, T3, T4, TResult> func) {
			if (!handled && this.messageType.CompareTo(messageType) == 0 && messages != null && messages.Length == 4 &&
			    messages[0] is T1 && messages[1] is T2 && messages[2] is T3 && messages[3] is T4) {
				handled = true;
				// Four-argument match with no conversion; all four casts are guaranteed by the
				// is-checks above.
				result = func((T1)messages[0], (T2)messages[1], (T3)messages[2], (T4)messages[3]);
			}
			return this;
		}

		/// <summary>
		/// 注意：Default的时候，不需要判断消息，只要执行的到这里，就表示之前没有执行过，因此Default必須是最后一个定义的
		/// </summary>
		/// <param name="action">Action.</param>
		public SwitchMessage<TMessageType, TResult> Default(Action action) {
			// Runs only when no earlier call in the chain set handled, and then sets it, so a
			// second Default is skipped.
			if (!handled) {
				handled = true;
				action();
			}
			return this;
		}

		/// <summary>
		/// 注意：值转换，如果不确定是何种类型可以使用这个接口，如果已经知道类型，则采用类型T的值转换，example:
		///	int->bool, 可以用true, ! 0
		/// </summary>
		/// <returns>The invoke.</returns>
		/// <param name="func">Func.</param>
		public SwitchMessage<TMessageType, TResult> Default<FResult>(Func<FResult> func) {
			if (!handled) {
				handled = true;
				// Example: with TResult int, a func returning the double 2.6 stores 3, because the
				// conversion rounds rather than truncates.
				result = (TResult)Convert.ChangeType(func(), typeof(TResult));
			}
			return this;
		}

		public SwitchMessage<TMessageType, TResult> Default(Func<TResult> func) {
			if (!handled) {
				handled = true;
				// Used when the fallback already returns TResult, so result is stored as is.
				result = func();
			}
			return this;
		}

		/// <summary>
		/// Static factory with its own type arguments, separate from the enclosing class's; for
		/// example, SwitchMessage&lt;int, bool&gt;.On&lt;string, int&gt;("go") yields a
		/// SwitchMessage&lt;string, int&gt;.
		/// </summary>
		public static SwitchMessage<T0, T1> On<T0,T1>(T0 messageType, params object[] messages) where T0 : IComparable {
			return new SwitchMessage<T0, T1>(messageType, messages);
		}
	}
}
