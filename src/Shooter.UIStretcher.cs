/*
 * Drives a UIStretch on the same object, which is set to stretch both axes. With scaling on, the
 * relative size comes from a fixed width and height laid out for a reference screen, 800x480 by
 * default. With scaling off, the inspector's relativeSize and container are passed through. Set
 * runs in Awake and again on each assignment to Scale.
 */
using UnityEngine;
using Jalrinor.Components;

[AddComponentMenu("NGUI/UI/Stretcher")]
public class UIStretcher : MonoBehaviour
{
	public enum ScaleType
	{
		Width,
		Height,
		Min,
		Both
	}

	public UnityEngine.Camera uiCamera;

	public bool runOnlyOnce;

	public int width;

	public int height;

	public UIStretcher.ScaleType scaleType = UIStretcher.ScaleType.Min;

	public int origScreenWidth = 800;

	public int origScreenHeight = 480;

	private bool scale = true;

	public UIStretch uiStretch;

	public Vector2 relativeSize;

	public GameObject container;

	public bool Scale
	{
		get
		{
			return this.scale;
		}
		set
		{
			this.scale = value;
			this.Set();
		}
	}

	private void Awake()
	{
		this.Set();
		if (this.runOnlyOnce)
		{
			// With runOnlyOnce, this component disables itself after the first Set, and the same
			// flag is passed on to UIStretch.
			base.enabled = false;
		}
	}

	private Vector2 GetRelativeSize()
	{
		float x = 0f;
		float y = 0f;
		float widthRatio = (float)Screen.width * 1f / (float)this.origScreenWidth;
		float heightRatio = (float)Screen.height * 1f / (float)this.origScreenHeight;
		// Min is overwritten with Width or Height, whichever screen ratio is smaller, so later
		// calls keep that axis even if the screen changes. Example: 1024x768 gives ratios 1.28 and
		// 1.6, so Width is chosen.
		if (this.scaleType == UIStretcher.ScaleType.Min)
		{
			if (widthRatio < heightRatio)
			{
				this.scaleType = UIStretcher.ScaleType.Width;
			}
			else
			{
				this.scaleType = UIStretcher.ScaleType.Height;
			}
		}
		switch (this.scaleType)
		{
		case UIStretcher.ScaleType.Width:
			x = (float)this.width * 1f / (float)this.origScreenWidth;
			// The fixed axis is sized against the reference screen, and the other axis uses the
			// same ratio. For example, on a 1600x1200 screen with an 800x480 reference, widthRatio is 2,
			// so a height of 240 gives 240*2/1200, which is 0.4.
			y = (float)this.height * widthRatio / (float)Screen.height;
			break;
		case UIStretcher.ScaleType.Height:
			// Mirror of the Width case: height is fixed to the reference and width follows
			// heightRatio.
			x = (float)this.width * heightRatio / (float)Screen.width;
			y = (float)this.height * 1f / (float)this.origScreenHeight;
			break;
		// Both: each axis is sized against its own reference dimension, with no ratio shared
		// between them.
		default:
			x = (float)this.width * 1f / (float)this.origScreenWidth;
			y = (float)this.height * 1f / (float)this.origScreenHeight;
			break;
		}
		return new Vector2(x, y);
	}

	private void Set()
	{
		this.uiStretch = ComponentHelper.Get<UIStretch>(base.gameObject);
		this.uiStretch.uiCamera = this.uiCamera;
		this.uiStretch.style = UIStretch.Style.Both;
		this.uiStretch.runOnlyOnce = this.runOnlyOnce;
		if (this.scale)
		{
			this.uiStretch.relativeSize = this.GetRelativeSize();
			// Scaled mode clears the container, while unscaled mode uses the inspector's
			// container.
			this.uiStretch.container = null;
		}
		else
		{
			this.uiStretch.relativeSize = this.relativeSize;
			this.uiStretch.container = this.container;
		}
	}
}
