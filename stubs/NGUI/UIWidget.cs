// Stand-in for NGUI's UIRect and UIWidget (the UI library is not rebuilt): a widget keeps the color, alpha, depth and size the game sets.
using System;
using UnityEngine;

/// <summary>What widgets and panels share: an alpha that TweenAlpha drives.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    Color mColor = Color.white;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    /// <summary>The alpha channel of color.</summary>
    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth { get; set; }

    /// <summary>The size in pixels; UITable stacks its rows by height.</summary>
    public int width { get; set; } = 100;
    public int height { get; set; } = 100;

    /// <summary>Snaps the local position to whole pixels and the scale to 1, keeping the scale's sign.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3((float)Math.Round(pos.x), (float)Math.Round(pos.y), (float)Math.Round(pos.z));
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(scale.x), Mathf.Sign(scale.y), 1f);
    }
}
