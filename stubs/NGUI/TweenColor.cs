// Stand-in for NGUI's TweenColor (the UI library is not rebuilt): tints the widget on its object.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget == null) return;
        float f = 1f - factor;
        widget.color = new Color(from.r * f + to.r * factor, from.g * f + to.g * factor, from.b * f + to.b * factor, from.a * f + to.a * factor);
    }
}
