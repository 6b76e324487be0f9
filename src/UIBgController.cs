using UnityEngine;


public class UIBgController : MonoBehaviour
{
    public TweenProgress bgTweenProgress;
    public TweenAnchor bgTweenAnchor;
    public TweenAlpha bgTweenAlpha;

    void BgTweenAlpha()
    {
    }

    /// <summary>
    /// Restores full opacity left at zero by the fade, then restarts the progress tween and the
    /// scrolling anchor tween.
    /// </summary>
    void BgTweenProgress()
    {
        bgTweenProgress.GetComponent<UIWidget>().alpha = 1f;
        bgTweenProgress.ResetToBeginning();
        bgTweenProgress.enabled = true;
        bgTweenAnchor.ResetToBeginning();
        bgTweenAnchor.enabled = true;
    }

    void Start()
    {
        bgTweenProgress.duration = 7f;
        bgTweenAnchor.duration = 7.7f;
        bgTweenAlpha.duration = 1f;
        bgTweenAlpha.from = 1f;
        bgTweenAlpha.to = 0f;
        // The anchor tween loops independently, while progress and alpha hand off to each other
        // through onFinished.
        bgTweenAnchor.style = UITweener.Style.Loop;

        EventDelegate.Add(bgTweenProgress.onFinished, delegate
        {
            BgTweenAlpha();
        });

        EventDelegate.Add(bgTweenAlpha.onFinished, delegate
        {
            BgTweenProgress();
        });
        // The cycle is started once here; later rounds are driven by the onFinished handlers.
        BgTweenProgress();
    }
}
