/*
 * Shows a floating balloon with an icon and a text label, then hides it. Each Show entry point
 * starts a coroutine that fills in the icon and text, activates the balloon and replays the fades
 * on both widgets. It then moves the balloon, either by tweening its UIAnchor offset away from
 * another anchor's or by tweening its local position from a world point. After waiting the given
 * seconds, the coroutine deactivates the balloon.
 */
using Jalrinor.Cs;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBallon : SingletonScript<UIBallon>
{

    public GameObject go;
    public UISprite iconSprite;
    public UILabel contentLabel;
    public UIAnchor anchor;

    public TweenAnchor tweenAnchor;
    public TweenPosition tweenPositon;

    public void Show(
            UIAnchor origAnchor,
                        string iconRes,
                        string content,
                        Vector2 moveOffset,
                        Vector2 initOffset,
                        float time = 2f)
    {
        StartCoroutine(ShowC(origAnchor, iconRes, content, moveOffset, initOffset, time));
    }

    public void Show_Change(Vector3 position, string iconRes,
                        string content,
                        Vector3 moveOffset,
                        Vector3 initOffset,
                        float time = 2f)
    {
        StartCoroutine(ShowC(position, iconRes, content, moveOffset, initOffset, time));
    }


    public IEnumerator ShowC(UIAnchor origAnchor,
                                    string iconRes,
                                    string content,
                                    Vector2 moveOffset,
                                    Vector2 initOffset,
                                    float time = 2f)
    {
        NGUIRes.SetIcon(iconSprite, iconRes); ;
        NGUIRes.SetText(contentLabel, content);
        go.SetActiveRecursively(true);


        TweenAlpha ta1 = iconSprite.GetComponent<TweenAlpha>();
        TweenAlpha ta2 = contentLabel.GetComponent<TweenAlpha>();
        // Rewinding before enabling makes both fades replay from their first frame on every show,
        // even if an earlier fade had already finished.
        ta1.ResetToBeginning();
        ta1.enabled = true;
        ta2.ResetToBeginning();
        ta2.enabled = true;

        anchor.container = origAnchor.container;
        anchor.side = origAnchor.side;
        anchor.relativeOffset = origAnchor.relativeOffset + initOffset;

        tweenAnchor.from = origAnchor.relativeOffset + initOffset;
        // anchor.relativeOffset was just set to the origin plus initOffset. With origin (0.5,
        // 0.5), initOffset (0, 0.1) and moveOffset (0, 0.2), the tween runs from (0.5, 0.6) to
        // (0.5, 0.8).
        tweenAnchor.to = anchor.relativeOffset + moveOffset;
        tweenAnchor.duration = time;
        tweenAnchor.ResetToBeginning();
        tweenAnchor.enabled = true;
        yield return new WaitForSeconds(time);
        go.SetActiveRecursively(false);
        tweenAnchor.enabled = false;
    }



    public IEnumerator ShowC(Vector3 position, string iconRes,
                                    string content,
                                    Vector3 moveOffset,
                                    Vector3 initOffset,
                                    float time = 2f)
    {
        NGUIRes.SetIcon(iconSprite, iconRes);
        iconSprite.MakePixelPerfect();
        NGUIRes.SetText(contentLabel, content);
        go.SetActiveRecursively(true);


        TweenAlpha ta1 = iconSprite.GetComponent<TweenAlpha>();
        TweenAlpha ta2 = contentLabel.GetComponent<TweenAlpha>();
        ta1.ResetToBeginning();
        ta1.enabled = true;
        ta2.ResetToBeginning();
        ta2.enabled = true;

        // Placing the balloon at the world point first means the localPosition read next is that
        // point's. The tween then starts at that position plus initOffset and ends moveOffset
        // further on.
        go.transform.position = position;
        UIHelper.Begin(tweenPositon,
            go.transform.localPosition + initOffset,
            go.transform.localPosition + initOffset + moveOffset, time);

        yield return new WaitForSeconds(time);
        go.SetActiveRecursively(false);
    }


}
