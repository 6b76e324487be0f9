/*
 * Gallery item that finds an icon object, reads its UIStretch and UIAnchor, and exposes the
 * anchor's relative offset as its position and the stretch's recorded size as its size. Awake must
 * run before RelativeSize returns anything but Vector2.zero, and Init must run before
 * RelativePosition does. Refresh derives a scale that shrinks as the horizontal offset moves away
 * from zero.
 */
using UnityEngine;
using Jalrinor.Components;

public class MissionInfoGalleryItem : AbsUIGalleryItem
{
    public GameObject icon;
    public UIStretchScale iconScale;
    public UIAnchor iconAnchor;

    protected float scale;

    public class UIStretchScale{
        public Vector2 origSize;
        public UIStretch uiStretch;

        public void Scale(float scale){
        }
    }

    #region implemented abstract members of AbsGalleryItem

    public virtual void Awake()
    {
        // With no icon assigned, the item's own GameObject is used, so the UIStretch and UIAnchor
        // must then sit on this object.
        if(icon == null){
            icon = gameObject;
        }

        iconScale = new UIStretchScale();
        iconScale.uiStretch = icon.Get<UIStretch>();
        iconScale.origSize = iconScale.uiStretch.relativeSize;
    }

    public override void Init (AbsUIGallery uiGallery)
    {
        iconAnchor = icon.Get<UIAnchor>();
        // The anchor takes its camera and container from the gallery, so it is positioned relative
        // to the gallery.
        iconAnchor.uiCamera = uiGallery.uiAnchor.uiCamera;
        iconAnchor.container = uiGallery.gameObject;
    }

    public override void Refresh ()
    {
        // An x offset of 0.3 or -0.3 gives 0.7, an offset of 0 gives 1, and offsets beyond ±1 give
        // a negative value.
        scale = 1f - Mathf.Abs(RelativePosition.x);
        iconScale.Scale(scale);
    }

    public override UnityEngine.Vector2 RelativePosition {
        get {
            if(iconAnchor != null){
                return iconAnchor.relativeOffset;
            }

            return Vector2.zero;
        }
        set {
            if(iconAnchor != null){
                iconAnchor.relativeOffset = value;
            }
        }
    }

    public override UnityEngine.Vector2 RelativeSize {
        get {
            if(iconScale != null){
                return iconScale.origSize;
            }

            return Vector2.zero;
        }
        set {
            if(iconScale != null){
                iconScale.origSize = value;
            }
        }
    }

    #endregion

}
