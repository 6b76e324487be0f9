/*
 * Tweens a UIStretch's relative size as a multiple of its size at Start: each update interpolates
 * between from and to and scales the result per axis by that captured size.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Stretch Relative")]
public class TweenStretchRelative : UITweener
{

    public Vector2 from;
    public Vector2 to;

    public UIStretch stretch;
    public Vector2 origRelativeSize;

    private Vector2 result;
    private Vector2 temp;


    protected override void OnUpdate(float factor, bool isFinished)
    {
        // For example, origRelativeSize (0.5, 0.2), from (1, 1), to (2, 1) and factor 0.5 give
        // result (1.5, 1) and size (0.75, 0.2).
        result = from * (1f - factor) + to * factor;
        temp.x = result.x * origRelativeSize.x;
        temp.y = result.y * origRelativeSize.y;
        offset = temp;
    }

    void Start()
    {
        stretch = GetComponent<UIStretch>();
        if (stretch != null)
        {
            origRelativeSize = stretch.relativeSize;
        }
    }

    public Vector2 offset
    {
        get
        {
            if (stretch != null)
            {
                return stretch.relativeSize;
            }

            return Vector2.zero;
        }

        set
        {
            if (stretch != null)
            {
                stretch.relativeSize = value;
            }
        }
    }
}
