/*
 * Forwards its configured uiAction and actionValue, with itself as sender, to the action handler
 * singleton.
 */
using UnityEngine;

namespace Jalrinor.UI {
	public class UIEvent : MonoBehaviour {

		public UIAction uiAction;
		public string actionValue;

		public void DoAction () {
			UIActionHandler.Instance.HandleAction (uiAction, actionValue, this);
		}

	}

}
