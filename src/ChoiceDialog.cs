/*
 * Dialog with positive, negative and close buttons. Show fills the labels and stores three
 * callbacks, and the button handlers wired in Awake run them. Each callback is cleared when it
 * runs, so it fires at most once per Show.
 */
using UnityEngine;
using System;
using Jalrinor.Cs;
public class ChoiceDialog : MonoBehaviour {
	public GameObject dialog;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public UILabel positiveLabel;
	public UILabel negativeLabel;
	public UISprite positiveSprite;
	public UISprite negativeSprite;
	public NGUIClick positiveBtn;
	public NGUIClick negativeBtn;
	public NGUIClick closeBtn;
	private System.Action onClose;
	private System.Action onNegative;
	private System.Action onPositive;

	/// <summary>
	/// This overload leaves the button icons unchanged.
	/// </summary>
	public void Show(string title,string content,string positive,string negative, System.Action onPositive, System.Action onNegative, System.Action onClose) {
		titleLabel.text = title;
		contentLabel.text = content;
		positiveLabel.text = positive;
		negativeLabel.text = negative;
		this.onPositive = onPositive;
		this.onNegative = onNegative;
		this.onClose = onClose;
	}

	/// <summary>
	/// This overload also sets both button icons from the message.
	/// </summary>
	public void Show(ChoiceDialog.Message message) {
		titleLabel.text = message.title;
		contentLabel.text = message.content;
		positiveLabel.text = message.positive;
		negativeLabel.text = message.negative;
		NGUIRes.SetIcon(positiveSprite,message.positiveIcon, true);
		NGUIRes.SetIcon(negativeSprite, message.negativeIcon, true);
		onPositive = message.onPositive;
		onNegative = message.onNegative;
		onClose = message.onClose;
	}

	/// <summary>
	/// Clearing first leaves these handlers as the only listeners on the three buttons.
	/// </summary>
	private void Awake () {
		positiveBtn.ClearListener();
		positiveBtn.onClick += OnPositive;
		negativeBtn.ClearListener();
		negativeBtn.onClick += OnNegative;
		closeBtn.ClearListener();
		closeBtn.onClick += OnClose;
	}

	private void OnPositive(GameObject go, object obj) {
		// Clearing before the call stops a double tap from running it twice; the other buttons keep
		// their callbacks.
		if(onPositive != null) {
			System.Action callback = onPositive;
			onPositive = null;
			callback();
		}
	}
	/// <summary>
	/// Runs the callback, then clears it, so further taps do nothing until Show sets a new one.
	/// </summary>
	private void OnNegative(GameObject go, object obj) {
		if(onNegative != null) {
			onNegative();
			onNegative = null;
		}
	}
	/// <summary>
	/// Runs the callback, then clears it, so further taps do nothing until Show sets a new one.
	/// </summary>
	private void OnClose(GameObject go, object obj) {
		if(onClose != null) {
			onClose();
			onClose = null;
		}
	}

	/// <summary>
	/// Carries the Show arguments. The shorter constructor leaves both icon names null.
	/// </summary>
	public class Message {
		public string title;
		public string content;
		public string positive;
		public string negative;
		public string positiveIcon;
		public string negativeIcon;
		public Action onPositive;
		public Action onNegative;
		public Action onClose;

		public Message(string title,string content,string positive,string negative, Action onPositive, Action onNegative, Action onClose) {
			this.title = title;
			this.content = content;
			this.positive = positive;
			this.negative = negative;
			this.onPositive = onPositive;
			this.onNegative = onNegative;
			this.onClose = onClose;
		}

		public Message(string title,string content,string positive,string negative, string positiveIcon, string negativeIcon, Action onPositive, Action onNegative, Action onClose) {
			this.title = title;
			this.content = content;
			this.positive = positive;
			this.negative = negative;
			this.positiveIcon = positiveIcon;
			this.negativeIcon = negativeIcon;
			this.onPositive = onPositive;
			this.onNegative = onNegative;
			this.onClose = onClose;
		}
	}
}
