/*
 * Full-screen panel state that swaps the pooled GameObject named by GoName in and out. With
 * animation on and a high system level, the panel slides horizontally through its TweenAnchor;
 * otherwise the screen fades through a shared "black" sprite. Every transition caused by a dialog
 * exits at once, so a dialog opened over the panel leaves it in place. LastState skips over
 * dialogs and NetState, so going back lands on the panel's real predecessor. Reset is called after
 * activation so subclasses can refresh content before it shows.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.UI;

public abstract class AbsShooterPanelCoroutineUIState : AbsShooterCoroutineUIState 
{
    public override AbsUIState LastState
    {
        get
        {
            // When the stored state is a dialog or NetState, the getter returns that state's own
            // LastState, which skips exactly one level.
            if (lastState == null ||
                (!(lastState is AbsShooterDialogCoroutineUIState) &&
                !(lastState is NetState)))
            {
                return base.LastState;
            }
            else
            {
                return lastState.LastState;
            }
        }
        set
        {
            // A dialog is replaced on store by its LastState; for example, assigning a dialog
            // whose LastState is panel A stores A.
            if (value != null && value is AbsShooterDialogCoroutineUIState)
            {
                lastState = value.LastState;
            }
            else
            {
                lastState = value;
            }
        }
    }

    public abstract string GoName();
    
    public abstract void Reset(AbsUIState fromState, params object[] messages);

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        if (state is AbsShooterDialogCoroutineUIState)
        {
            yield break;
        }
        // The slide needs both conditions; if either one is false, the black fade is used instead.
        if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
        {
            GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
            Reset(state, messages);

            TweenAnchor taCenter = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
			// The anchor x moves from -0.5 to 0.5, so the panel enters from the left over 0.3 s.
			UIHelper.Begin(taCenter, new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), 0.3f, UITweener.Style.Once, null);
			yield return new WaitForSeconds(0.3f);
        }
        else
        {
            // Fade path: black fades to opaque over 0.15 s, the panel is swapped while the screen
            // is covered, then black fades out over 0.15 s and is hidden, for 0.3 s in total.
            UISprite black = GameObjectPool.Instance.FindComponent<UISprite>("black");
			black.enabled = true;
            black.gameObject.SetActiveRecursively(true);
			UIHelper.Begin(black.GetComponent<TweenAlpha>(), 0, 1, 0.15f, UITweener.Style.Once, null);
			yield return new WaitForSeconds(0.15f);
			// Activation and Reset happen only once the screen is fully black, so the content
			// change is hidden.
			GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
			Reset(state, messages);
            
            UIHelper.Begin(black.GetComponent<TweenAlpha>(), 1, 0, 0.15f, UITweener.Style.Once, null);
            yield return new WaitForSeconds(0.15f);
			black.gameObject.SetActiveRecursively(false);
        }
    }

    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        if (state is AbsShooterDialogCoroutineUIState)
        {
            yield break;
        }
        //end animation
        if (GameObjectPool.Instance.Find(GoName()) != null)
        {
            if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
            {
                TweenAnchor taCenter = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
				// The anchor x moves from 0.5 to 1.5, so the panel leaves to the right.
				UIHelper.Begin(taCenter, new Vector2(0.5f, 0.5f), new Vector2(1.5f, 0.5f), 0.3f, UITweener.Style.Once, null);
				yield return new WaitForSeconds(0.3f);
				GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
            }
            else
            {
                // No tween runs here; the wait is 0.15 s, half the length of the black fade in
                // Suppress and Usurp, before the panel is hidden.
                yield return new WaitForSeconds(0.15f);
				GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
            }
        }
        else
        {
			yield return null;
        }
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        if (state is AbsShooterDialogCoroutineUIState)
        {
            yield break;
        }
        if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
        {
            GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
            Reset(state, messages);

            TweenAnchor taCenter = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
			// The anchor x moves from 1.5 to 0.5, so the panel enters from the right, the opposite
			// side to Suppress.
			UIHelper.Begin(taCenter, new Vector2(1.5f, 0.5f), new Vector2(0.5f, 0.5f), 0.3f, UITweener.Style.Once, null);
			yield return new WaitForSeconds(0.3f);
        }
        else
        {
            UISprite black = GameObjectPool.Instance.FindComponent<UISprite>("black");
			black.gameObject.SetActiveRecursively(true);
			black.enabled = true;
            UIHelper.Begin(black.GetComponent<TweenAlpha>(), 0, 1, 0.15f, UITweener.Style.Once, null);
			yield return new WaitForSeconds(0.15f);
            GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
            Reset(state, messages);

            UIHelper.Begin(black.GetComponent<TweenAlpha>(), 1, 0, 0.15f, UITweener.Style.Once, null);
			yield return new WaitForSeconds(0.15f);
			black.gameObject.SetActiveRecursively(false);
        }
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        if (state is AbsShooterDialogCoroutineUIState)
        {
            yield break;
        }
        if (GameObjectPool.Instance.Find(GoName()) != null)
        {
            if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
            {
                TweenAnchor taCenter = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                // The panel leaves to the left (x -0.5), mirroring the exit to the right in
                // Suppressed.
                UIHelper.Begin(taCenter, new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f), 0.3f, UITweener.Style.Once, null);

				yield return new WaitForSeconds(0.3f);
				GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
            }
            else
            {
				yield return new WaitForSeconds(0.15f);
				GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
            }
        }
        else
        {
            yield return null;
        }
    }
}
