/*
 * Implements a looping, paged gallery of AbsUIGalleryItem children that is sized from the parent
 * panel's anchor and stretch settings. Awake copies those settings. The first Update places the
 * items and calls ScrollBy once. From then on ScrollBy is the one method that moves
 * scrollPosition, wraps it around the strip, recomputes currentIndex and repositions every item
 * with optional displayOffset curving. Page moves go through ScrollTo(int), which takes the
 * shorter way round the loop and animates with the ScrollByC coroutine, or through Goto, which
 * jumps at once. OnPress snaps to a page on release, using the drag distance that ScrollBy
 * collects in pressPosition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor;
using Jalrinor.Components;
using Jalrinor.Maths;
using Jalrinor.UI;

[RequireComponent(typeof(UIWidget), typeof(BoxCollider))]
public class AbsUIGallery : MonoBehaviour, IUIPage, IUIScroller
{
    /// <summary>
    /// Handlers receive the index that was passed to Goto or ScrollTo(int). It is not wrapped, so
    /// it can be -1 or PageCount().
    /// </summary>
    public delegate void OnPageChange(int newPageIndex);

    public IUIIndicator indicator;
    public UIPanel uiPanel;
    public UIAnchor uiAnchor;
    public UIStretch uiStretch;
    /// <summary>
    /// Scroll offset in the pixel units of Width() and Height(). ScrollBy wraps it by EdgeX
    /// whenever it moves past the ends of the loop.
    /// </summary>
    public Vector2 scrollPosition = new Vector3(-1f, 0f);
    /// <summary>
    /// Multiplies every ScrollBy delta per axis. Offset and OnPress switch to the y axis when y is
    /// above 0, and ScrollToNearest uses x when x is above 0.
    /// </summary>
    public Vector3 scrollScale = Vector3.one;
    public Vector3 scrollSpeed = Vector3.one;
    /// <summary>
    /// Spacing between items in units of the gallery's own size, so a gap of 1 is one full page.
    /// </summary>
    public Vector3 itemGap = new Vector3(1f, 0f, 0f);
    public int currentIndex = 0;
    /// <summary>
    /// Position adjustments sampled by Offset. The middle entry applies at the centre of the view.
    /// </summary>
    public List<Vector3> displayOffset;
    public List<AbsUIGalleryItem> galleryItems;
    /// <summary>
    /// Sum of the scaled ScrollBy deltas since the last press. Its sign on release decides between
    /// the previous and the next page.
    /// </summary>
    public Vector2 pressPosition;
    public int pressIndex = 0;
    protected Vector3 position;
    bool first = true;

    public event AbsUIGallery.OnPageChange onPageChange;

    public void Add(AbsUIGalleryItem item)
    {
        if (galleryItems == null)
            galleryItems = new List<AbsUIGalleryItem>();
        if (!galleryItems.Contains(item))
            galleryItems.Add(item);
    }

    void Awake()
    {
        InitPanel();
    }

    public int CurrentPage()
    {
        return currentIndex;
    }

    public float EdgeX()
    {
        // Length of the whole loop in pixels. For example, 4 items, Width() 100 and gap 1 give
        // 401, and ScrollBy and ScrollTo wrap scrollPosition by this amount.
        return Width() * galleryItems.Count * itemGap.x + 1.0f;
    }


    public float EdgeY()
    {
        return Height() * galleryItems.Count * itemGap.y + 1.0f;
    }

    /// <summary>
    /// Returns null for an index at or past the count. A negative index reaches the list indexer
    /// and throws.
    /// </summary>
    public AbsUIGalleryItem Get(int index)
    {
        if (galleryItems == null)
            return null;
        else
            return galleryItems.Count <= index ? null : galleryItems[index];
    }

    public IUIIndicator GetIndicator()
    {
        return indicator;
    }

    public void Goto(int index)
    {
        // Pixel distance from the current scroll to the page. It is divided by scrollScale below,
        // with 0 treated as 1, because ScrollBy multiplies it back, so the jump lands on the page
        // with no animation.
        float sx = index * itemGap.x * Width() - scrollPosition.x;
        float sy = index * itemGap.y * Height() - scrollPosition.y;
        ScrollBy(new Vector2(sx / (scrollScale.x != 0 ? scrollScale.x : 1), sy / (scrollScale.y != 0 ? scrollScale.y : 1)));

        if (onPageChange != null)
            onPageChange(index);
    }

    public float Height()
    {
        return Screen.height * uiStretch.relativeSize.y;
    }


    /// <summary>
    /// Places item i at i gaps, except the last item, which goes at minus one gap so that a
    /// neighbour already sits before the first page. The first ScrollBy replaces these positions.
    /// </summary>
    public void InitItems()
    {
        for (int i = 0; i < galleryItems.Count; i++)
        {
            AbsUIGalleryItem item = galleryItems[i];
            item.uiGallery = this;
            float x = i * itemGap.x;
            float y = i * itemGap.y;
            if (i == galleryItems.Count - 1)
            {
                x = -1f * itemGap.x;
                y = -1f * itemGap.y;
            }
            item.Init(this);
            item.uiGallery = this;
            item.RelativePosition = new Vector2(x, y);
            item.Refresh();
        }
    }

    /// <summary>
    /// Runs from Awake, so uiStretch is set before Width() and Height() use it. It copies the
    /// camera, container, side, offset, style and relative size from the parent panel's anchor and
    /// stretch.
    /// </summary>
    void InitPanel()
    {
        if (uiPanel == null)
            uiPanel = NGUITools.FindInParents<UIPanel>(gameObject);

        BoxCollider box = ComponentHelper.Get<BoxCollider>(gameObject);
        box.size = Vector3.one;
        box.center = Vector3.zero;

        UIAnchor pAnchor = ComponentHelper.Get<UIAnchor>(uiPanel.gameObject);
        UIStretch pStretch = ComponentHelper.Get<UIStretch>(uiPanel.gameObject);

        uiAnchor = ComponentHelper.Get<UIAnchor>(gameObject);
        uiStretch = ComponentHelper.Get<UIStretch>(gameObject);

        uiAnchor.uiCamera = pAnchor.uiCamera;
        uiStretch.uiCamera = pStretch.uiCamera;
        uiAnchor.container = pAnchor.container;
        uiStretch.container = pStretch.container;

        uiAnchor.side = pAnchor.side;
        uiAnchor.relativeOffset = pAnchor.relativeOffset;
        uiStretch.style = pStretch.style;
        uiStretch.relativeSize = pStretch.relativeSize;

        // Falls back to child components only when no items were assigned or added beforehand.
        if (galleryItems == null || galleryItems.Count == 0)
            galleryItems = new List<AbsUIGalleryItem>(GetComponentsInChildren<AbsUIGalleryItem>());

    }
    public void Last()
    {
        Last(true);
    }

    /// <summary>
    /// Steps to the previous page, animated by default. At page 0 it asks for -1, which ScrollTo
    /// reaches by the short way round the loop.
    /// </summary>
    public void Last(bool scroll = true)
    {
        if (scroll)
            ScrollTo(currentIndex - 1);
        else
            Goto(currentIndex - 1);
    }

    public void Next()
    {
        Next(true);
    }

    public void Next(bool scroll = true)
    {
        if (scroll)
            ScrollTo(currentIndex + 1);
        else
            Goto(currentIndex + 1);
    }

    /// <summary>
    /// Maps a position to a fractional index o into displayOffset, with position 0 landing on the
    /// middle entry, and adds the linear blend of the two entries around o. For example, with 3
    /// entries and gap 1, x = -0.5 gives o = 0.5, which adds half of entry 0 and half of entry 1. x
    /// = 0 gives o = 1; end is then pushed to 2 and entry 1 is added whole.
    /// </summary>
    public Vector3 Offset(Vector3 position, List<Vector3> displayOffset)
    {
        float o = (position.x + itemGap.x * (displayOffset.Count - 1) / 2f) / itemGap.x;
        if (scrollScale.y > 0)
            o = (position.y + itemGap.y * (displayOffset.Count - 1) / 2f) / itemGap.y;
        int start = Mathf.FloorToInt(o);
        int end = Mathf.CeilToInt(o);
        if (start == end)
            end++;
        if (start >= 0 && start < displayOffset.Count && end >= 0 && end < displayOffset.Count)
        {
            var pStart = displayOffset[start];
            var pEnd = displayOffset[end];
            position.x += pStart.x * (end - o) + pEnd.x * (o - start);
            position.y += pStart.y * (end - o) + pEnd.y * (o - start);
            return position;
        }
        // Outside the table, the nearest end entry is added without blending. An empty table
        // leaves the position unchanged.
        if (displayOffset.Count == 0)
            return position;
        if (start < 0)
        {
            var pStart = displayOffset[0];
            position.x += pStart.x;
            position.y += pStart.y;
            return position;
        }
        // This branch is also reached when o is exactly the last index, because end was pushed
        // past it.
        if (end >= displayOffset.Count)
        {
            var pEnd = displayOffset[displayOffset.Count - 1];
            position.x += pEnd.x;
            position.y += pEnd.y;
        }
        return position;


    }

    public void OnDrag(Vector2 delta)
    {
    }

    public void OnPress(bool pressed)
    {
        // On release, a drag of more than a tenth of a gap picks the neighbouring page. Otherwise
        // the view snaps to the nearest page.
        if (!pressed)
        {
            if (pressPosition.x < -itemGap.x * 0.1f)
            {
                // Unwraps a scrollPosition that lies past the last half page to a negative value,
                // the same way ScrollTo does, before rounding to a page.
                Vector2 c = scrollPosition;
                c.x = scrollPosition.x <= EdgeX() - 0.5f * itemGap.x * Width() ? scrollPosition.x : scrollPosition.x - EdgeX();
                c.y = scrollPosition.y <= EdgeY() - 0.5f * itemGap.y * Height() ? scrollPosition.y : scrollPosition.y - EdgeY();
                int current = (int)(c.x / (itemGap.x * Width()) + 0.5f);
                if (scrollScale.y > 0)
                    current = (int)(c.y / (itemGap.y * Height()) + 0.5f);
                int previtem = pressIndex - 1 < 0 ? pressIndex - 1 + galleryItems.Count : pressIndex - 1;
                // Dragging back from page 0 asks for -1 so that ScrollTo wraps. Otherwise it takes
                // the lower of the rounded page and the page before the pressed one.
                ScrollTo(pressIndex - 1 < 0 ? pressIndex - 1 : Mathf.Min(current, previtem));
            }
            else if (pressPosition.x > itemGap.x * 0.1f)
            {
                Vector2 c = scrollPosition;
                c.x = scrollPosition.x <= EdgeX() - 0.5f * itemGap.x * Width() ? scrollPosition.x : scrollPosition.x - EdgeX();
                c.y = scrollPosition.y <= EdgeY() - 0.5f * itemGap.y * Height() ? scrollPosition.y : scrollPosition.y - EdgeY();
                int current = (int)(c.x / (itemGap.x * Width()) - 0.5f);
                if (scrollScale.y > 0)
                    current = (int)(c.y / (itemGap.y * Height()) - 0.5f);
                int nextitem = pressIndex + 1 >= galleryItems.Count ? pressIndex + 1 - galleryItems.Count : pressIndex + 1;
                // Forward, it takes the higher of the rounded page and the page after the pressed
                // one. That value may equal PageCount(), and ScrollTo then wraps it.
                ScrollTo(Mathf.Max(current, pressIndex + 1));
            }
            else
                ScrollToNearest();
        }
        else
        {
            // A new press restarts the drag sum, remembers the current page and stops any running
            // ScrollByC.
            pressPosition = Vector2.zero;
            pressIndex = currentIndex;
            StopCoroutine("ScrollByC");
        }
    }

    public int PageCount()
    {
        return galleryItems.Count;
    }

    public Vector2 RelativeScrollPosition()
    {
        return new Vector2(scrollPosition.x / Width(), scrollPosition.y / Height());
    }

    /// <summary>
    /// Every scroll, animated or not, ends here. The delta is scaled and added to both
    /// pressPosition and scrollPosition, which is wrapped at most once by EdgeX. Then currentIndex
    /// and every item position are recomputed.
    /// </summary>
    public void ScrollBy(Vector2 delta)
    {
        delta.Scale(scrollScale);
        pressPosition += delta;

        // For x, the wrap below is skipped while on the last page with currentIndex 0 and no x
        // movement.
        scrollPosition += delta;
        // clamp the end
        if (scrollPosition.x >= EdgeX() - Width() * itemGap.x + itemGap.x * 0.1f && currentIndex == 0 && MathHelper.Equal(delta.x, 0f, .1f))
        {
        }
        else if (scrollPosition.x >= EdgeX() + itemGap.x * 0.1f)
            scrollPosition.x -= EdgeX();
        else if (scrollPosition.x < -itemGap.x * 0.1f)
            scrollPosition.x += EdgeX();
        // clamp the end
        if (scrollPosition.y >= EdgeY() - Height() * itemGap.y + itemGap.y * 0.1f && currentIndex == 0 && MathHelper.Equal(delta.y, 0f, .1f))
        {
        }
        else if (scrollPosition.y >= EdgeY() - Height() * itemGap.y - itemGap.y * 0.1f)
            scrollPosition.y -= EdgeY();
        else if (scrollPosition.y < -itemGap.y * 0.1f)
            scrollPosition.y += EdgeY();

        // Rounds the relative position to a page, first adding a full loop when the position is
        // negative. For example, with 4 pages and gap 1, -0.6 gives 3.4 + 0.5, which truncates to
        // 3, and 1.4 gives 1.
        float positionx = RelativeScrollPosition().x;
        currentIndex = positionx < 0 ? (int)((positionx + itemGap.x * PageCount()) / itemGap.x + 0.5f) : (int)(positionx / itemGap.x + 0.5f);
        currentIndex = PageCount() != 0 ? currentIndex % PageCount() : currentIndex;

        for (int i = 0; i < galleryItems.Count; i++)
        {
            try
            {
                var item = galleryItems[i];
                var relativeScrollPosition = RelativeScrollPosition();
                // An item whose edge lies more than half a view past one side is drawn one loop
                // away on the other side, so the strip has no visible end.
                position.x = i * itemGap.x - relativeScrollPosition.x;
                position.y = i * itemGap.y - relativeScrollPosition.y;
                int show = i;
                if (scrollScale.x > 0)
                {
                    if (position.x - item.RelativeSize.x / 2.0f > 0.5)
                        show = i - galleryItems.Count;
                    else if (position.x + item.RelativeSize.x / 2.0f < -0.5)
                        show = i + galleryItems.Count;
                }
                else
                {
                    if (position.y - item.RelativeSize.y / 2.0f > 0.5)
                        show = i - galleryItems.Count;
                    else if (position.y + item.RelativeSize.y / 2.0f < -0.5)
                        show = i + galleryItems.Count;
                }
                position.x = show * itemGap.x - relativeScrollPosition.x;
                position.y = show * itemGap.y - relativeScrollPosition.y;
                position = Offset(position, displayOffset);
                // Offset works with y growing with the index. The sign is flipped only for the
                // item's RelativePosition.
                position.y = -position.y;
                item.RelativePosition = position;
                item.Refresh();
            }
            catch (Exception ex)
            {
                // A failing item is logged, and the remaining items still update.
                Dev.Log.E(ex);
            }
        }
        if (GetIndicator() != null)
            GetIndicator().Refresh();
    }

    /// <summary>
    /// Eases toward scrollPosition plus the scaled delta. Each frame the remaining distance shrinks
    /// by the factor scrollSpeed times deltaTime, and ScrollTo(Vector2) sets the position to the
    /// target minus what remains. The loop stops once MathHelper.Equal(…, 0, 2) holds for both
    /// axes, and then pressPosition is cleared.
    /// </summary>
    public IEnumerator ScrollByC(Vector2 delta)
    {
        Vector2 tempDelta = delta;
        tempDelta.Scale(scrollScale);
        Vector3 target = scrollPosition + tempDelta;
        while (tempDelta.x != 0 || tempDelta.y != 0)
        {
            tempDelta.x = Mathf.Lerp(tempDelta.x, 0f, scrollSpeed.x * Time.deltaTime);
            tempDelta.y = Mathf.Lerp(tempDelta.y, 0f, scrollSpeed.y * Time.deltaTime);
            ScrollTo(target - (Vector3)tempDelta);
            yield return 0;
            if (MathHelper.Equal(tempDelta.x, 0, 2) && MathHelper.Equal(tempDelta.y, 0, 2))
            {
                break;
            }
        }
        pressPosition = Vector2.zero;
    }

    public void ScrollByX(float delta)
    {
        ScrollBy(new Vector2(delta, 0f));
    }

    public void ScrollByY(float delta)
    {
        ScrollBy(new Vector2(0f, delta));
    }

    /// <summary>
    /// Takes the shorter way round the loop. For example, with 4 pages, Width() 100, gap 1 and
    /// EdgeX 401, going from 0 to page 3: the direct distance is 300 and the other way is 300 - 401
    /// = -101, so it scrolls back one page.
    /// </summary>
    public void ScrollTo(int index)
    {
        Vector2 c = scrollPosition;
        c.x = scrollPosition.x <= EdgeX() - 0.5f * itemGap.x * Width() ? scrollPosition.x : scrollPosition.x - EdgeX();
        c.y = scrollPosition.y <= EdgeY() - 0.5f * itemGap.y * Height() ? scrollPosition.y : scrollPosition.y - EdgeY();
        float dx1 = index * itemGap.x * Width() - c.x;
        float dy1 = index * itemGap.y * Height() - c.y;
        float dx2 = dx1 > 0 ? dx1 - EdgeX() : dx1 + EdgeX();
        float dy2 = dy1 > 0 ? dy1 - EdgeY() : dy1 + EdgeY();
        float dx = Mathf.Abs(dx1) <= Mathf.Abs(dx2) ? dx1 : dx2;
        float dy = Mathf.Abs(dy1) <= Mathf.Abs(dy2) ? dy1 : dy2;
        // The animation starts only on an enabled, active object, but onPageChange fires either
        // way.
        if (enabled && gameObject.active)
        {
            StopCoroutine("ScrollByC");
            StartCoroutine("ScrollByC", new Vector2(dx / (scrollScale.x != 0 ? scrollScale.x : 1), dy / (scrollScale.y != 0 ? scrollScale.y : 1)));
        }

        if (onPageChange != null)
            onPageChange(index);
    }

    public void ScrollTo(Vector2 target)
    {
        Vector2 delta = target - scrollPosition;
        // Divided by scrollScale, with 0 treated as 1, so ScrollBy's scaling cancels out and
        // scrollPosition ends exactly at the target.
        ScrollBy(new Vector2(delta.x / (scrollScale.x != 0 ? scrollScale.x : 1), delta.y / (scrollScale.y != 0 ? scrollScale.y : 1)));
    }

    public void ScrollToNearest()
    {
        if (scrollScale.x > 0)
        {
            // Rounds to the nearest page by adding 0.5. For example, -30 / 100 + 0.5 = 0.2, which
            // the int cast truncates to page 0.
            int current = (int)(scrollPosition.x / (itemGap.x * Width()) + 0.5f);
            ScrollTo(current);
        }
        else
        {
            int current = (int)(scrollPosition.y / (itemGap.y * Height()) + 0.5f);
            ScrollTo(current);
        }
    }

    public void ScrollToX(float target)
    {
        ScrollTo(new Vector2(target, 0f));
    }

    public void ScrollToY(float target)
    {
        ScrollTo(new Vector2(0f, target));
    }

    public void SetIndicator(IUIIndicator indicator)
    {
        this.indicator = indicator;
    }

    void Update()
    {
        // Layout waits for the first Update. InitItems and then one ScrollBy of -1 place every
        // item and set currentIndex.
        if (first)
        {
            first = false;
            InitItems();
            ScrollBy(new Vector2(-1f, 0f));
        }
    }
    /// <summary>
    /// Gallery size in pixels, taken from the screen size and the stretch factor copied from the
    /// panel.
    /// </summary>
    public float Width()
    {
        return Screen.width * uiStretch.relativeSize.x;
    }
}
