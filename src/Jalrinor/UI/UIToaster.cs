/*
 * Shows toast events one at a time from a list fed by the event manager; it registers in Start and
 * unregisters in OnDestroy. Queue toasts go to the end, while Now toasts hide the one on screen
 * and go to the head. Update starts Process for the head whenever it is not the toast on screen.
 * Process shows the toast, waits showTime seconds and hides it, and Hide removes it so the next
 * toast becomes the head. Subclasses draw and clear toasts in OnShow and OnHide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.UI {
	
	public abstract class UIToaster : Cs.SingletonScript<UIToaster> {

		public enum UIToastType {
			Now,
			Queue
		}

		public class UIToastEvent : Events.IEvent {
			public string icon;
			public string content;
			public UIToastType toastType = UIToastType.Queue;
		}

		public float showTime = 2f;

		private UIToastEvent uiToastEvent;

		private List<UIToastEvent> uiToastEvents = new List<UIToastEvent> ();

		public virtual void Hide (UIToastEvent uiToastEvent) {
			try {
				OnHide (uiToastEvent);
				lock (uiToastEvents) {
					if (this.uiToastEvent == uiToastEvent) {
						this.uiToastEvent = null;
					}
				}
				uiToastEvents.Remove (uiToastEvent);
			} catch (Exception e) {
				Dev.Log.D (e);
			}
		}

		public virtual void OnDestroy () {
			Events.EventManager.Instance.Unregister<UIToastEvent> (OnToastEvent);
		}

		public void OnToastEvent (UIToastEvent ute) {
			lock (uiToastEvents) {
				switch (ute.toastType) {
				case UIToastType.Now:
					// With nothing on screen this passes null, so OnHide receives null.
					Hide (uiToastEvent);
					uiToastEvents.Insert (0, ute);
					break;
				case UIToastType.Queue:
					uiToastEvents.Add (ute);
					break;
				}
			}
		}

		public virtual IEnumerator Process (UIToastEvent uiToastEvent) {
			Show (uiToastEvent);
			yield return new WaitForSeconds (showTime);
			// Hides the notice this call showed when the timer ends, if it is still current.
			if (this.uiToastEvent == uiToastEvent) {
				Hide (uiToastEvent);
			}
		}

		public virtual void Show (UIToastEvent uiToastEvent) {
			try {
				this.uiToastEvent = uiToastEvent;
				OnShow (uiToastEvent);
			} catch (Exception e) {
				Dev.Log.D (e);
			}
		}

		public virtual void Start () {
			Events.EventManager.Instance.Register<UIToastEvent> (OnToastEvent);
		}

		public virtual void Update () {
			// Show runs before the coroutine's first yield, so the head already matches the
			// current toast on the next frame and is not started twice.
			if (uiToastEvents.Count > 0 && uiToastEvents[0] != uiToastEvent) {
				UIToastEvent uiToastEvent = uiToastEvents [0];
				StartCoroutine (Process (uiToastEvent));
			}
		}

		public abstract void OnHide (UIToastEvent uiToastEvent);

		public abstract void OnShow (UIToastEvent uiToastEvent);

	}

}
