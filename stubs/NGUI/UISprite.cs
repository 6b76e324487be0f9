// Stand-in for NGUI's UIBasicSprite and UISprite (the UI library is not rebuilt): keeps the atlas, sprite name and fill amount the game sets.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;

    /// <summary>How much of a filled sprite shows, kept between 0 and 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas { get; set; }
    public string spriteName { get; set; }
}
