// Stand-in for NGUI's UIPanel (the UI library is not rebuilt): keeps the alpha the game sets.
using UnityEngine;

public class UIPanel : UIRect
{
    float mAlpha = 1f;

    /// <summary>Kept between 0 and 1.</summary>
    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}
