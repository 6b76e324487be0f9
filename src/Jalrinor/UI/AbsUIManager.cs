/*
 * Keeps a keyed set of UI states and moves the current one between them. Next goes forward by
 * calling the outgoing state's Usurped and the incoming state's Usurp, while Last goes back with
 * Suppressed and Suppress. Subclasses fill uiStates in Init, which Awake calls once after the
 * singleton base has run. Each switch updates currentState and currentStateName together, and
 * Escape in Update triggers the parameterless Last, which returns to the current state's
 * LastState.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.UI {

	public abstract class AbsUIManager<T> : Cs.SingletonScript<T> where T : AbsUIManager<T> {

		public string currentStateName;
		public AbsUIState currentState;
		/// <summary>
		/// Every key-based overload reads this with TryGetValue, so it must be assigned, normally
		/// in Init, before any of them runs or the lookup throws NullReferenceException.
		/// </summary>
		public Dictionary<string, AbsUIState> uiStates;

		public override void Awake () {
			base.Awake ();

			Init ();
		}

		/// <summary>
		/// Returns null for an unknown key.
		/// </summary>
		public virtual AbsUIState Get (string key) {
			AbsUIState uiState = null;
			uiStates.TryGetValue (key, out uiState);
			return uiState;
		}

		/// <summary>
		/// Does nothing if no state is current or the current one has no LastState; otherwise
		/// switches in parallel mode with no callbacks.
		/// </summary>
		public virtual void Last (params object[] messages) {
			if (currentState != null && currentState.LastState != null) {
				Last (currentState.LastState, null, null, null, null, true, messages);
			}
		}

		public virtual void Last (string key, params object[] messages) {
			AbsUIState uiState = null;
			if (uiStates.TryGetValue (key, out uiState)) {
				Last(uiState, null, null, null, null, true, messages);
			}
		}

		public virtual void Last (string key, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages) {
			AbsUIState uiState = null;
			if (uiStates.TryGetValue (key, out uiState)) {
				Last (uiState, onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
			}
		}

		/// <summary>
		/// Switches only when the target differs from the current state and both are available; a
		/// null current state counts as available. In sequential mode the incoming state's Suppress
		/// starts from the outgoing state's finish callback, so it runs only after the outgoing
		/// state and onLastFinish are done. In parallel mode the two calls run back to back. The
		/// incoming state receives the outgoing one as its argument, or null when nothing was
		/// current.
		/// </summary>
		public virtual void Last (AbsUIState uiState, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages) {
			if (currentState != uiState) {
				if (currentState == null || currentState.IsAvailable) {
					if (uiState != null && uiState.IsAvailable) {
						if (!isParallel) {
							if (currentState != null) {
								currentState.Suppressed (uiState, onLastStart, delegate {
									if (onLastFinish != null) {
										onLastFinish ();
									}
									if (uiState != null) {
										// Read when the callback fires, not when Last was called.
										AbsUIState lastState = currentState;
										currentStateName = uiState.Key ();
										currentState = uiState;
										uiState.Suppress (lastState, onStart, onFinish, messages);
									}
								}, messages);
							} else if (uiState != null) {
								AbsUIState lastState = null;
								currentStateName = uiState.Key ();
								currentState = uiState;
								uiState.Suppress (lastState, onStart, onFinish, messages);
							}
						} else {
							if (currentState != null) {
								currentState.Suppressed (uiState, onLastStart, onLastFinish, messages);
							}
							if (uiState != null) {
								AbsUIState lastState = currentState;
								currentStateName = uiState.Key ();
								currentState = uiState;
								uiState.Suppress (lastState, onStart, onFinish, messages);
							}
						}
					}
				}
			}
		}

		public virtual void Next (string key, params object[] messages) {
			AbsUIState uiState = null;
			if (uiStates.TryGetValue (key, out uiState)) {
				Next (uiState, null, null, null, null, true, messages);
			}
		}

		public virtual void Next (string key, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages) {
			AbsUIState uiState = null;
			if (uiStates.TryGetValue (key, out uiState)) {
				Next(uiState, onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
			}
		}

		/// <summary>
		/// Mirrors Last with the Usurped/Usurp pair; for an AbsNormalUIState target, Usurp also
		/// records the outgoing state as the target's LastState.
		/// </summary>
		public virtual void Next (AbsUIState uiState, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages) {
			if (currentState != uiState) {
				if (currentState == null || currentState.IsAvailable) {
					if (uiState != null && uiState.IsAvailable) {
						if (!isParallel) {
							if (currentState != null) {
								currentState.Usurped (uiState, onLastStart, delegate {
									if (onLastFinish != null) {
										onLastFinish ();
									}
									if (uiState != null) {
										AbsUIState lastState = currentState;
										currentStateName = uiState.Key ();
										currentState = uiState;
										uiState.Usurp (lastState, onStart, onFinish, messages);
									}
								}, messages);
							} else if (uiState != null) {
								AbsUIState lastState = null;
								currentStateName = uiState.Key ();
								currentState = uiState;
								uiState.Usurp (lastState, onStart, onFinish, messages);
							}
						} else {
							if (currentState != null) {
								currentState.Usurped (uiState, onLastStart, onLastFinish, messages);
							}
							if (uiState != null) {
								AbsUIState lastState = currentState;
								currentStateName = uiState.Key ();
								currentState = uiState;
								uiState.Usurp (lastState, onStart, onFinish, messages);
							}
						}
					}
				}
			}
		}

		public virtual void Update () {
			if (Input.GetKeyUp (KeyCode.Escape)) {
				Last ();
			}
		}

		public abstract void Init ();

	}

}
