/*
 * Base for one gallery entry. The gallery initialises it, then sets its RelativePosition and calls
 * Refresh whenever it scrolls.
 */
using UnityEngine;
using Jalrinor.UI;

[RequireComponent(typeof(BoxCollider), typeof(UIGalleryItem))]
public abstract class AbsUIGalleryItem : MonoBehaviour
{
    public AbsUIGallery uiGallery;

    public abstract void Init(AbsUIGallery uiGallery);
    public abstract void Refresh();

    public virtual Vector2 RelativePosition { get; set; }
    public virtual Vector2 RelativeSize { get; set; }
}
