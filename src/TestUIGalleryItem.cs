/*
 * Gallery entry whose icon shrinks as it moves away from the gallery centre. Awake captures the
 * icon's UIStretch and its original size. Init binds the icon's UIAnchor to the gallery's camera
 * and object. Refresh then scales by one minus the absolute horizontal offset.
 */
using UnityEngine;

public class TestUIGalleryItem : AbsUIGalleryItem {
	public GameObject icon;
	public UIStretchScale iconScale;
	public UIAnchor iconAnchor;
	protected float scale;

	public virtual void Awake() {
		if(icon == null) {
			icon = gameObject;
		}
		iconScale = new UIStretchScale();
		iconScale.uiStretch = Jalrinor.Components.ComponentHelper.Get<UIStretch>(icon);
		iconScale.origSize = iconScale.uiStretch.relativeSize;
	}

	public override void Init(AbsUIGallery uiGallery) {
		iconAnchor = Jalrinor.Components.ComponentHelper.Get<UIAnchor>(icon);
		iconAnchor.uiCamera = uiGallery.uiAnchor.uiCamera;
		iconAnchor.container = uiGallery.gameObject;
	}

	public override void Refresh() {
		// An item at x offset 0.3 is drawn at 0.7 of its original size; beyond an offset of 1 the
		// factor turns negative.
		scale = 1 - Mathf.Abs(RelativePosition.x);
		iconScale.Scale(scale);
	}

	/// <summary>
	/// Uses iconAnchor, which only Init assigns, so Init must run before this or Refresh is used.
	/// </summary>
	public override Vector2 RelativePosition {
		get {
			return iconAnchor.relativeOffset;
		}
		set {
			iconAnchor.relativeOffset = value;
		}
	}

	public override Vector2 RelativeSize {
		get {
			return iconScale.origSize;
		}
		set {
			iconScale.origSize = value;
		}
	}

	public class UIStretchScale {
		public Vector2 origSize;
		public UIStretch uiStretch;

		public void Scale(float scale) {
			uiStretch.relativeSize = origSize * scale;
		}
	}
}
