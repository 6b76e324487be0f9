/*
 * Runs each transition hook in a fixed order: onStart, then IsAvailable false while the subclass's
 * two-argument overload runs, then IsAvailable true again, then onFinish. The manager ignores any
 * switch that involves an unavailable state, so a switch requested from inside a hook does
 * nothing. Only Usurp changes LastState.
 */
using System;
using UnityEngine;

namespace Jalrinor.UI {

	public abstract class AbsNormalUIState : AbsUIState {

		public override void Suppress (AbsUIState state, Action onStart, Action onFinish, params object[] messages) {
			if (onStart != null) {
				onStart ();
			}

			IsAvailable = false;
			Suppress (state, messages);
			IsAvailable = true;

			if (onFinish != null) {
				onFinish ();
			}
		}
		
		public override void Suppressed (AbsUIState state, Action onStart, Action onFinish, params object[] messages) {
			if (onStart != null) {
				onStart ();
			}

			IsAvailable = false;
			Suppressed (state, messages);
			IsAvailable = true;

			if (onFinish != null) {
				onFinish ();
			}
		}

		public override void Usurp (AbsUIState state, Action onStart, Action onFinish, params object[] messages) {
			if (onStart != null) {
				onStart ();
			}

			IsAvailable = false;
			// Skips recording when the previous state already points back here. With A.LastState =
			// X, Next(B) sets B.LastState = A, and a later Next(A) leaves A.LastState at X rather
			// than B.
			if (state != null && state.LastState != this) {
				LastState = state;
			}
			Usurp (state, messages);
			IsAvailable = true;

			if (onFinish != null) {
				onFinish ();
			}
		}

		public override void Usurped (AbsUIState state, Action onStart, Action onFinish, params object[] messages) {
			if (onStart != null) {
				onStart ();
			}

			IsAvailable = false;
			Usurped (state, messages);
			IsAvailable = true;

			if (onFinish != null) {
				onFinish ();
			}
		}

		public abstract void Suppress (AbsUIState state, params object[] messages);

		public abstract void Suppressed (AbsUIState state, params object[] messages);

		public abstract void Usurp (AbsUIState state, params object[] messages);

		public abstract void Usurped (AbsUIState state, params object[] messages);

	}

}
