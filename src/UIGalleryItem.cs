/*
 * Forwards NGUI drag and press events to the nearest AbsUIGallery among its parents, which is
 * looked up on the first event and then kept in uiGallery.
 */
using UnityEngine;


public class UIGalleryItem : MonoBehaviour
{
    public AbsUIGallery uiGallery;

    private void CheckGallery()
    {
        if (uiGallery == null)
        {
            uiGallery = NGUITools.FindInParents<AbsUIGallery>(gameObject);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        CheckGallery();
        uiGallery.OnDrag(delta);
    }

    public void OnPress(bool pressed)
    {
        CheckGallery();
        uiGallery.OnPress(pressed);
    }

}
