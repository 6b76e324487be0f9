/*
 * Drives one tutorial overlay. It can show a clone of a target object on panelGo over a dark
 * background, point at a target with one of four animated arrows plus a marker, and show a text
 * box. The clone and the active arrow live in currentGuide and currentArrow, so each new Show or
 * ShowArrow replaces the previous one, and HideAll clears everything. ShowArrowDuplicate instead
 * builds free-standing copies of an arrow and marker that no field tracks, so none of the Hide
 * methods remove them.
 */
using UnityEngine;
using System;

public class UIGuider : Jalrinor.Cs.SingletonScript<UIGuider>
{
	public GameObject testOBJ;
	public Camera uiCamera;

	/// <summary>
	/// Guide clones are reparented under this object and moved onto its layer.
	/// </summary>
	public GameObject panelGo;

	/// <summary>
	/// Dark backdrop: Show, ShowArrow and ShowContent switch it on, and only HideAll switches it
	/// off.
	/// </summary>
	public GameObject blackBg;

	/// <summary>
	/// Four arrow templates, one per ArrowDirection; ShowArrow reuses them in place, while
	/// ShowArrowDuplicate clones them.
	/// </summary>
	public Arrow arrowBottomRight;
	public Arrow arrowTopRight;
	public Arrow arrowBottomLeft;
	public Arrow arrowTopLeft;
	/// <summary>
	/// The arrow ShowArrow last enabled; HideArrow disables it and clears this field.
	/// </summary>
	public Arrow currentArrow;

	public Point point;

	/// <summary>
	/// Clone owned by this script; it is destroyed when Set replaces it or in HideGuide, and the
	/// object it was copied from is never touched.
	/// </summary>
	public GameObject currentGuide;

	public UILabel guideContent;
	public UISprite guideContentFrame;

	void Awake()
	{
		// Starting hidden requires guideContent, guideContentFrame and blackBg to be assigned in
		// the scene, since HideAll dereferences them without null checks.
		HideAll();
	}

	public void HideAll()
	{
		HideGuide();
		HideArrow();
		HideContent();
		blackBg.SetActiveRecursively(false);
	}

	public void HideArrow()
	{
		// Disabling through the Arrow setter also rewinds its tweens; clearing the field leaves no
		// active arrow to switch off next time.
		if (currentArrow != null)
		{
			currentArrow.enabled = false;
			currentArrow = null;
		}
		if (point != null)
		{
			point.enabled = false;
		}
	}

	public void HideContent()
	{
		guideContent.enabled = false;
		guideContentFrame.enabled = false;
	}

	public void HideGuide()
	{
		if (currentGuide != null)
		{
			Destroy(currentGuide);
		}
	}

	void Set(GameObject go)
	{
		Set(go, go.transform.position);
	}

	void Set(GameObject go, Vector3 origPosition)
	{
		// Only one guide clone exists at a time, so the previous one is destroyed before the new
		// one is taken over.
		if (currentGuide != null)
		{
			Destroy(currentGuide);
		}
		currentGuide = go;
		blackBg.SetActiveRecursively(true);
		// The clone is reparented first and given its world position afterwards, so it lands on
		// the requested spot whatever panelGo's transform is; localScale is forced to one so it
		// takes panelGo's scale.
		go.transform.parent = panelGo.transform;
		go.transform.localScale = Vector3.one;
		go.transform.position = origPosition;
		go.transform.gameObject.SetActive(true);
		LayerHelper.SetLayer(go, panelGo.layer);
	}

	public void Show(string name, string newName = "")
	{
		Show(GameObjectPool.Instance.Find(name), newName);
	}

	public void Show(GameObject go, string newName = "")
	{
		// The copy, not go, is handed to Set, so the scene object keeps its place and state; a
		// null or empty newName keeps Unity's default clone name.
		GameObject dup = Instantiate(go) as GameObject;
		if (!String.IsNullOrEmpty(newName))
		{
			dup.name = newName;
		}
		// The original's world position is passed because the fresh clone has no parent, so its
		// own position need not match where the original appears.
		Set(dup, go.transform.position);
	}

	public enum ArrowDirection
	{
		BottomRight,
		TopRight,
		BottomLeft,
		TopLeft,
	}

	public void ShowArrow(string name, ArrowDirection arrowDirection = ArrowDirection.TopRight)
	{
		ShowArrow(GameObjectPool.Instance.Find(name), arrowDirection);
	}

	public void ShowArrow(GameObject go, ArrowDirection arrowDirection = ArrowDirection.TopRight)
	{
		// Only the previous arrow is turned off here; the point is reused and simply moved.
		if (currentArrow != null)
		{
			currentArrow.enabled = false;
		}
		Vector3 origPosition = go.transform.position;
		// This one pool object gets its arrow and point anchored 0.2 world units to the left of
		// its position.
		if (go == GameObjectPool.Instance.Find("mainmenu_01_mission01"))
		{
			origPosition = new Vector3(go.transform.position.x - 0.2f, go.transform.position.y, go.transform.position.z);
		}
		// The arrow and point must draw above every sprite of the target, so the highest depth
		// among the target and its children is found; it starts from 0, so all-negative depths
		// give 0.
		UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
		int maxDepth = 0;
		if (go.transform.GetComponent<UISprite>() != null)
		{
			maxDepth = go.transform.GetComponent<UISprite>().depth;
		}
		for (int i = 0; i < sprites.Length; i++)
		{
			maxDepth = Mathf.Max(maxDepth, sprites[i].depth);
		}
		// Example: target sprites at depths 3 and 7 give maxDepth 7, so the point gets depth 8 and
		// the arrow 17, keeping the arrow over the point and both over the target.
		switch (arrowDirection)
		{
			case ArrowDirection.BottomRight:
				currentArrow = arrowBottomRight;
				currentArrow.arrowSprite.depth = maxDepth + 10;
				// Placing the sprite on the target in world space and then reading localPosition
				// gives the tween its end point in the arrow's parent space; the start is offset
				// 100 units on each axis toward the arrow's corner, e.g. TopRight starts at
				// +100,+100 and slides diagonally onto the target.
				currentArrow.arrowSprite.transform.position = origPosition;
				currentArrow.arrowPosition.to = currentArrow.arrowSprite.transform.localPosition;
				currentArrow.arrowPosition.from = currentArrow.arrowSprite.transform.localPosition + new Vector3(100, -100, 0);
				break;
			case ArrowDirection.TopRight:
				currentArrow = arrowTopRight;
				currentArrow.arrowSprite.depth = maxDepth + 10;
				currentArrow.arrowSprite.transform.position = origPosition;
				currentArrow.arrowPosition.to = currentArrow.arrowSprite.transform.localPosition;
				currentArrow.arrowPosition.from = currentArrow.arrowSprite.transform.localPosition + new Vector3(100, 100, 0);
				break;
			case ArrowDirection.BottomLeft:
				currentArrow = arrowBottomLeft;
				currentArrow.arrowSprite.depth = maxDepth + 10;
				currentArrow.arrowSprite.transform.position = origPosition;
				currentArrow.arrowPosition.to = currentArrow.arrowSprite.transform.localPosition;
				currentArrow.arrowPosition.from = currentArrow.arrowSprite.transform.localPosition + new Vector3(-100, -100, 0);
				break;
			case ArrowDirection.TopLeft:
				currentArrow = arrowTopLeft;
				currentArrow.arrowSprite.depth = maxDepth + 10;
				currentArrow.arrowSprite.transform.position = origPosition;
				currentArrow.arrowPosition.to = currentArrow.arrowSprite.transform.localPosition;
				currentArrow.arrowPosition.from = currentArrow.arrowSprite.transform.localPosition + new Vector3(-100, 100, 0);
				break;
		}
		this.point.depth = maxDepth + 1;
		point.position = origPosition;
		point.enabled = true;
		// The Arrow setter rewinds the position and scale tweens, so the slide-in replays on every
		// call.
		currentArrow.enabled = true;
		blackBg.SetActiveRecursively(true);
	}

	public void ShowArrowDuplicate(string name, ArrowDirection arrowDirection = ArrowDirection.TopRight)
	{
		// Any exception from the lookup or from building the copies is logged through Dev.Log.E
		// instead of reaching the caller.
		try
		{
			ShowArrowDuplicate(GameObjectPool.Instance.Find(name), arrowDirection);
		}
		catch (Exception e)
		{
			Dev.Log.E(e);
		}
	}

	/// <summary>
	/// Creates an extra arrow and point for the target beside the current ones; since nothing keeps
	/// references to them, no Hide method removes them, and blackBg is not switched on.
	/// </summary>
	public void ShowArrowDuplicate(GameObject go, ArrowDirection arrowDirection = ArrowDirection.TopRight)
	{
		Vector3 origPosition = go.transform.position;
		
		UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
		int maxDepth = 0;
		for (int i = 0; i < sprites.Length; i++)
		{
			maxDepth = Mathf.Max(maxDepth, sprites[i].depth);
		}
		Arrow dupArrow = null;
		Point dupPoint = this.point.Duplicate();
		switch (arrowDirection)
		{
			case ArrowDirection.BottomRight:
				dupArrow = arrowBottomRight.Duplicate();				
				dupArrow.arrowSprite.depth = maxDepth + 10;
				// The copies are parented to the target's parent before the world position is set,
				// so the localPosition read next is in that parent's space.
				dupArrow.parent = go.transform.parent;
				dupArrow.arrowSprite.transform.position = origPosition;
				dupArrow.arrowPosition.to = dupArrow.arrowSprite.transform.localPosition;
				dupArrow.arrowPosition.from = dupArrow.arrowSprite.transform.localPosition + new Vector3(100, -100, 0);
				break;
			case ArrowDirection.TopRight:
				dupArrow = arrowTopRight.Duplicate();				
				dupArrow.arrowSprite.depth = maxDepth + 10;
				dupArrow.parent = go.transform.parent;
				dupArrow.arrowSprite.transform.position = origPosition;
				dupArrow.arrowPosition.to = dupArrow.arrowSprite.transform.localPosition;
				dupArrow.arrowPosition.from = dupArrow.arrowSprite.transform.localPosition + new Vector3(100, 100, 0);
				break;
			case ArrowDirection.BottomLeft:
				dupArrow = arrowBottomLeft.Duplicate();				
				dupArrow.arrowSprite.depth = maxDepth + 10;
				dupArrow.parent = go.transform.parent;
				dupArrow.arrowSprite.transform.position = origPosition;
				dupArrow.arrowPosition.to = dupArrow.arrowSprite.transform.localPosition;
				dupArrow.arrowPosition.from = dupArrow.arrowSprite.transform.localPosition + new Vector3(-100, -100, 0);
				break;
			case ArrowDirection.TopLeft:
				dupArrow = arrowTopLeft.Duplicate();				
				dupArrow.arrowSprite.depth = maxDepth + 10;
				dupArrow.parent = go.transform.parent;
				dupArrow.arrowSprite.transform.position = origPosition;
				dupArrow.arrowPosition.to = dupArrow.arrowSprite.transform.localPosition;
				dupArrow.arrowPosition.from = dupArrow.arrowSprite.transform.localPosition + new Vector3(-100, 100, 0);
				break;
		}
		dupPoint.depth = maxDepth + 1;
		dupPoint.parent = go.transform.parent;
		dupPoint.position = origPosition;
		dupPoint.enabled = true;
		dupArrow.enabled = true;
	}

	public void ShowContent(string content)
	{
		guideContent.text = content;
		guideContent.enabled = true;
		guideContentFrame.enabled = true;
		// Showing text also darkens the screen, and it leaves any current arrow or guide clone as
		// it is.
		blackBg.SetActiveRecursively(true);
	}

	[Serializable]
	public class Arrow
	{
		public UISprite arrowSprite;
		public TweenPosition arrowPosition;
		public TweenAlpha arrowAlpha;
		public TweenScale arrowScale;

		public Arrow Duplicate()
		{
			Arrow dup = new Arrow();
			// Only the sprite's GameObject is cloned, and the tweens are fetched from that clone,
			// so a tween kept on another object comes back null and is then skipped by enabled and
			// parent.
			GameObject go = Instantiate(arrowSprite.gameObject) as GameObject;
			dup.arrowSprite = go.GetComponent<UISprite>();
			dup.arrowPosition = go.GetComponent<TweenPosition>();
			dup.arrowAlpha = go.GetComponent<TweenAlpha>();
			dup.arrowScale = go.GetComponent<TweenScale>();
			return dup;
		}

		public Camera camera
		{
			set
			{
				if (arrowSprite != null)
				{
					arrowSprite.GetComponent<UIAnchor>().uiCamera = value;
					arrowSprite.GetComponent<UIStretch>().uiCamera = value;
				}
			}
		}

		public bool enabled
		{
			set
			{
				if (arrowSprite != null)
				{
					arrowSprite.enabled = value;
				}
				if (arrowPosition != null)
				{
					// Rewinding before enabling restarts each animation from its from value;
					// arrowAlpha is not touched here.
					arrowPosition.ResetToBeginning();
					arrowPosition.enabled = value;
				}
				if (arrowScale != null)
				{
					arrowScale.ResetToBeginning();
					arrowScale.enabled = value;
				}
			}
		}

		public Transform parent
		{
			set
			{
				if (arrowSprite != null)
				{
					arrowSprite.transform.parent = value;
				}
				if (arrowPosition != null)
				{
					arrowPosition.transform.parent = value;
				}
				if (arrowScale != null)
				{
					arrowScale.transform.parent = value;
				}
			}
		}
	}

	/// <summary>
	/// Groups the marker sprite with three frame sprites and fans each setter out to every assigned
	/// one, so depth, position, parent, anchoring and visibility change for all four together.
	/// </summary>
	[Serializable]
	public class Point
	{
		public UISprite point;
		public UISprite frame1;
		public UISprite frame2;
		public UISprite frame3;

		public Point Duplicate()
		{
			// Each sprite is instantiated on its own, which clones its whole GameObject and
			// returns the matching component; the copies have no parent until parent is set.
			return new Point
			{
				point = Instantiate(this.point) as UISprite,
				frame1 = Instantiate(this.frame1) as UISprite,
				frame2 = Instantiate(this.frame2) as UISprite,
				frame3 = Instantiate(this.frame3) as UISprite,
			};
		}

		public Camera camera
		{
			set
			{
				if (point != null)
				{
					point.GetComponent<UIAnchor>().uiCamera = value;
					point.GetComponent<UIStretch>().uiCamera = value;
				}
				if (frame1 != null)
				{
					frame1.GetComponent<UIAnchor>().uiCamera = value;
					frame1.GetComponent<UIStretch>().uiCamera = value;
				}
				if (frame2 != null)
				{
					frame2.GetComponent<UIAnchor>().uiCamera = value;
					frame2.GetComponent<UIStretch>().uiCamera = value;
				}
				if (frame3 != null)
				{
					frame3.GetComponent<UIAnchor>().uiCamera = value;
					frame3.GetComponent<UIStretch>().uiCamera = value;
				}
			}
		}

		public GameObject container
		{
			set
			{
				if (point != null)
				{
					point.GetComponent<UIAnchor>().container = value;
				}
				if (frame1 != null)
				{
					frame1.GetComponent<UIAnchor>().container = value;
				}
				if (frame2 != null)
				{
					frame2.GetComponent<UIAnchor>().container = value;
				}
				if (frame3 != null)
				{
					frame3.GetComponent<UIAnchor>().container = value;
				}
			}
		}

		public Vector3 position
		{
			set
			{
				if (point != null)
				{
					point.transform.position = value;
				}
				if (frame1 != null)
				{
					frame1.transform.position = value;
				}
				if (frame2 != null)
				{
					frame2.transform.position = value;
				}
				if (frame3 != null)
				{
					frame3.transform.position = value;
				}
			}
		}

		public int depth
		{
			set
			{
				if (point != null)
				{
					point.depth = value;
				}
				if (frame1 != null)
				{
					frame1.depth = value;
				}
				if (frame2 != null)
				{
					frame2.depth = value;
				}
				if (frame3 != null)
				{
					frame3.depth = value;
				}
			}
		}

		public bool enabled
		{
			set
			{
				if (point != null)
				{
					point.enabled = value;
				}
				if (frame1 != null)
				{
					frame1.enabled = value;
				}
				if (frame2 != null)
				{
					frame2.enabled = value;
				}
				if (frame3 != null)
				{
					frame3.enabled = value;
				}
			}
		}

		public Transform parent
		{
			set
			{
				if (point != null)
				{
					point.transform.parent = value;
				}
				if (frame1 != null)
				{
					frame1.transform.parent = value;
				}
				if (frame2 != null)
				{
					frame2.transform.parent = value;
				}
				if (frame3 != null)
				{
					frame3.transform.parent = value;
				}
			}
		}

		public Vector2 relativeOffset
		{
			set
			{
				if (point != null)
				{
					point.GetComponent<UIAnchor>().relativeOffset = value;
				}
				if (frame1 != null)
				{
					frame1.GetComponent<UIAnchor>().relativeOffset = value;
				}
				if (frame2 != null)
				{
					frame2.GetComponent<UIAnchor>().relativeOffset = value;
				}
				if (frame3 != null)
				{
					frame3.GetComponent<UIAnchor>().relativeOffset = value;
				}
			}
		}
	}
}
