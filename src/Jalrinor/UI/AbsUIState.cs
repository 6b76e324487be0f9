/*
 * Defines what the manager needs from a UI screen: an availability flag that starts true, a
 * LastState link used as the back target, a Key that names the state, and four transition hooks,
 * with Suppress/Suppressed for going back and Usurp/Usurped for going forward.
 */
using System;

namespace Jalrinor.UI {

	public abstract class AbsUIState {

		protected bool isAvailable = true;
		protected AbsUIState lastState;

		public virtual bool IsAvailable {
			get {
				return isAvailable;
			}
			set {
				isAvailable = value;
			}
		}

		public virtual AbsUIState LastState {
			get {
				return lastState;
			}
			set {
				lastState = value;
			}
		}

		public abstract string Key ();

		public abstract void Suppress (AbsUIState state, Action onStart, Action onFinish, params object[] messages);

		public abstract void Suppressed (AbsUIState state, Action onStart, Action onFinish, params object[] messages);

		public abstract void Usurp (AbsUIState state, Action onStart, Action onFinish, params object[] messages);

		public abstract void Usurped (AbsUIState state, Action onStart, Action onFinish, params object[] messages);

	}

}
