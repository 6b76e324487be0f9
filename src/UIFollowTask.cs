/*
 * Keeps a named pooled UI anchor over a world object by turning the object's screen position into
 * a fraction of the screen each frame. It enables the anchor's sprite and fade at the start and
 * disables them when following stops.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Tasks;

public class UIFollowTask : AbsCoroutineTask
{
    GameObject go;
    string uiName;
    float yOffset = 0.07f;
    public UIFollowTask(string uiName, GameObject go, float yOffset)
    {
        this.uiName = uiName;
        this.go = go;
        this.yOffset = yOffset;
    }

    public override IEnumerator OnProccess()
    {
        var camera = GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera");
        var anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(uiName);
        anchor.enabled = true;
        anchor.GetComponent<UISprite>().enabled = true;
        anchor.GetComponent<TweenAlpha>().enabled = true;

        var trans = go.transform;
        // Following stops once the anchor is destroyed or disabled, or once the object is
        // destroyed or inactive.
        while (anchor != null && anchor.enabled && go != null && go.active)
        {
            var screenPoint = (Vector2)camera.WorldToScreenPoint(trans.position);
            Vector2 relativeOffset;
            // On a 1920 by 1080 screen, the point (960, 540) gives (0.5, 0.5), and a yOffset of
            // 0.07 lifts it to (0.5, 0.57).
            relativeOffset.x = screenPoint.x / Screen.width;
            relativeOffset.y = screenPoint.y / Screen.height;
            relativeOffset.y += yOffset;
            anchor.relativeOffset = relativeOffset;
            yield return null;
        }

        if (anchor == null)
        {
            yield break;
        }
        anchor.GetComponent<UISprite>().enabled = false;
        anchor.GetComponent<TweenAlpha>().enabled = false;
    }
}
