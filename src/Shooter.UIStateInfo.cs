/*
 * Mirrors whether this object is being pressed into isPressed by handling NGUI's press event.
 */
using UnityEngine;

public class UIStateInfo : MonoBehaviour
{
	public bool isPressed;

	private void OnTargetPress(GameObject go, bool isPressed)
	{
		this.isPressed = isPressed;
	}

	private void Start()
	{
		UIEventListener uIEventListener = UIEventListener.Get(base.gameObject);
		// Delegate.Combine adds this handler after any onPress handlers that already exist rather
		// than replacing them.
		uIEventListener.onPress = (UIEventListener.BoolDelegate)System.Delegate.Combine(uIEventListener.onPress, new UIEventListener.BoolDelegate(this.OnTargetPress));
	}
}
