using UnityEngine;

namespace Jalrinor.UI {

	/// <summary>
	/// Hands every UI action and press to the handlers that subscribed; it lives with the scene, so
	/// the subscriptions of a scene's handlers end with it.
	/// </summary>
	public class UIActionHandler : Cs.SingletonScript<UIActionHandler> {

		/// <summary>
		/// Returns true when the action is consumed.
		/// </summary>
		public delegate bool OnHandleAction (UIAction uiAction, string actionValue, UIEvent uiEvent);
		public delegate void OnPressed (GameObject go, bool pressed);

		public event OnHandleAction onHandleAction;
		public event OnPressed onPressed;

		/// <summary>
		/// Handlers are asked in the order they subscribed; the first that consumes the action ends
		/// the round, so later ones do not see it.
		/// </summary>
		public void HandleAction (UIAction uiAction, string actionValue, UIEvent uiEvent) {
			if (onHandleAction != null) {
				foreach (OnHandleAction handler in onHandleAction.GetInvocationList ()) {
					if (handler (uiAction, actionValue, uiEvent)) {
						break;
					}
				}
			}
		}

		public void HandlePressed (GameObject go, bool pressed) {
			if (onPressed != null) {
				onPressed (go, pressed);
			}
		}

	}

}
