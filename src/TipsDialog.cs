/*
 * Drives a reusable tips dialog. Show copies a Message's texts and icons onto the NGUI widgets and
 * stores its callbacks. The positive and close buttons, wired in Awake, invoke those callbacks.
 * Unless the message set loop, each callback runs once and is then dropped until the next Show.
 */
using System;
using UnityEngine;

public class TipsDialog : MonoBehaviour {
	public GameObject dialog;
	public UISprite iconSprite;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public UILabel positiveLabel;
	public UISprite positiveSprite;
	public NGUIClick positiveBtn;
	public NGUIClick closeBtn;
	private bool loop;
	private Action onClose;
	private Action onPositive;


	public class Message {
		public string icon;
		public string title;
		public string content;
		public string positive;
		public string positiveIcon;
		public Action onPositive;
		public Action onClose;
		public bool loop;

		/// <summary>
		/// This overload leaves positiveIcon null.
		/// </summary>
		public Message(string icon, string title, string content, string positive, Action onPositive, Action onClose, bool loop = false) {
			this.icon = icon;
			this.title = title;
			this.content = content;
			this.positive = positive;
			this.onPositive = onPositive;
			this.onClose = onClose;
			this.loop = loop;
		}

		public Message(string icon, string title, string content, string positive, string positiveIcon, Action onPositive, Action onClose, bool loop = false) {
			this.icon = icon;
			this.title = title;
			this.content = content;
			this.positive = positive;
			this.positiveIcon = positiveIcon;
			this.onPositive = onPositive;
			this.onClose = onClose;
			this.loop = loop;
		}
	}

	void Awake() {
		if(positiveBtn != null) {
			positiveBtn.ClearListener();
			positiveBtn.onClick += OnPositive;
		}
		if(closeBtn != null) {
			closeBtn.ClearListener();
			closeBtn.onClick += OnClose;
		}
	}

	/// <summary>
	/// Without loop, the callback is cleared after running, so further clicks do nothing until Show
	/// supplies a new message.
	/// </summary>
	void OnClose(GameObject go, object obj) {
		if(onClose != null) {
			onClose();
			if(!loop) {
				onClose = null;
			}
		}
	}

	void OnPositive(GameObject go, object obj) {
		if(onPositive != null) {
			onPositive();
			if(!loop) {
				onPositive = null;
			}
		}
	}

	/// <summary>
	/// Callbacks and loop are replaced rather than merged, so any callback still pending from an
	/// earlier message is discarded. The null checks cover dialogs that lack an icon or a button
	/// sprite.
	/// </summary>
	public void Show(Message message) {
		NGUIRes.SetText(titleLabel, message.title);
		NGUIRes.SetText(contentLabel, message.content);
		NGUIRes.SetText(positiveLabel, message.positive);
		NGUIRes.SetIcon(iconSprite, message.icon, true);
		if(iconSprite != null) {
			iconSprite.MakePixelPerfect();
		}
		NGUIRes.SetIcon(positiveSprite, message.positiveIcon, true);
		if(positiveSprite != null) {
			positiveSprite.MakePixelPerfect();
		}
		onPositive = message.onPositive;
		onClose = message.onClose;
		loop = message.loop;
	}
}
